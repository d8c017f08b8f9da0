namespace CarpaClient.SaleSystem
{
	using System;
	using CarpaClient.SaleSystem;
	using Galbenia.Windows.Controls;
	public class UQueryBtypeSaleForDetailForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.DateEdit startdate;
		
		internal Galbenia.Windows.Controls.DateEdit enddate;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit sBtype;
		
		internal Galbenia.Windows.Controls.CheckBox ifshowred;
		
		internal Galbenia.Windows.Controls.XWGrid grid;
		
		internal Galbenia.Windows.Controls.Button btnBill;
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			this.startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
			this.enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
			this.Branch = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
			this.sBtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sBtype");
			this.ifshowred = this.GetControl<Galbenia.Windows.Controls.CheckBox>("ifshowred");
			Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.btnBill = this.GetControl<Galbenia.Windows.Controls.Button>("btnBill");
			CarpaClient.SaleSystem.UQueryBtypeSaleForDetailAction action = ((CarpaClient.SaleSystem.UQueryBtypeSaleForDetailAction)(this.Action));
			__button1.Click += new System.EventHandler(action.doStat);
			this.grid.RowDoubleClick += new System.EventHandler(action.doShowBill);
			this.grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRowRendering);
			this.btnBill.Click += new System.EventHandler(action.doShowBill);
		}
	}
}
