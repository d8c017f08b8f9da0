namespace CarpaClient.Stock
{
	using System;
	using CarpaClient.Stock;
	using Galbenia.Windows.Controls;
	public class OtherStockInOutQueryForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.DateEdit startdate;
		
		internal Galbenia.Windows.Controls.DateEdit enddate;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit sKtype;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit sBtype;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit sPtype;
		
		internal Galbenia.Windows.Controls.DropDownEdit vchCatelog;
		
		internal Galbenia.Windows.Controls.XWGrid grid;
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			this.startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
			this.enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
			this.Branch = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
			this.sKtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sKtype");
			this.Employee = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
			this.sBtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sBtype");
			this.sPtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
			this.vchCatelog = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("vchCatelog");
			Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			Galbenia.Windows.Controls.Button __button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
			CarpaClient.Stock.OtherStockInOutQueryAction action = ((CarpaClient.Stock.OtherStockInOutQueryAction)(this.Action));
			__button1.Click += new System.EventHandler(action.ShowData);
			__button2.Click += new System.EventHandler(action.ShowList);
			__button3.Click += new System.EventHandler(action.ShowDetail);
		}
	}
}
