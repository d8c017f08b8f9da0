namespace CarpaClient.SaleSystem
{
	using System;
	using CarpaClient.SaleSystem;
	using Galbenia.Windows.Controls;
	public class UQryBPEKSaleOrderBForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.HPanel BranchGroup;
		
		internal Galbenia.Windows.Controls.DateEdit startdate;
		
		internal Galbenia.Windows.Controls.DateEdit enddate;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit sKtype;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit sPtype;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
		
		internal Galbenia.Windows.Controls.XWGrid grid;
		
		internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
		
		internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;
		
		internal Galbenia.Windows.Controls.Button btnMx;
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			this.BranchGroup = this.GetControl<Galbenia.Windows.Controls.HPanel>("BranchGroup");
			this.startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
			this.enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
			this.sKtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sKtype");
			this.sPtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
			this.Employee = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
			Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.btnPre = this.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
			this.btnNext = this.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
			this.btnMx = this.GetControl<Galbenia.Windows.Controls.Button>("btnMx");
			CarpaClient.SaleSystem.UQryBPEKSaleOrderBAction action = ((CarpaClient.SaleSystem.UQryBPEKSaleOrderBAction)(this.Action));
			__button1.Click += new System.EventHandler(action.doStat);
			this.btnMx.Click += new System.EventHandler(action.doShowLine);
		}
	}
}
