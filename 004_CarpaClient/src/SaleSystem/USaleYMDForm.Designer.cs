namespace CarpaClient.SaleSystem
{
	using System;
	using CarpaClient.SaleSystem;
	using Galbenia.Windows.Controls;
	public class USaleYMDForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.HiddenField otypeParentId1;
		
		internal Galbenia.Windows.Controls.HiddenField otypeParentId2;
		
		internal Galbenia.Windows.Controls.HiddenField otypeParentId3;
		
		internal Galbenia.Windows.Controls.HiddenField otypeParentId4;
		
		internal Galbenia.Windows.Controls.HiddenField type1;
		
		internal Galbenia.Windows.Controls.HPanel BranchGroup;
		
		internal Galbenia.Windows.Controls.DateEdit startdatename;
		
		internal Galbenia.Windows.Controls.DateEdit enddatename;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit sBtype;
		
		internal Galbenia.Windows.Controls.XWGrid grid;
		
		internal Galbenia.Windows.Controls.Button btnYear;
		
		internal Galbenia.Windows.Controls.Button btnMonth;
		
		internal Galbenia.Windows.Controls.Button btnDay;
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			this.otypeParentId1 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId1");
			this.otypeParentId2 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId2");
			this.otypeParentId3 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId3");
			this.otypeParentId4 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId4");
			this.type1 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("type1");
			this.BranchGroup = this.GetControl<Galbenia.Windows.Controls.HPanel>("BranchGroup");
			this.startdatename = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdatename");
			this.enddatename = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddatename");
			this.sBtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sBtype");
			Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.btnYear = this.GetControl<Galbenia.Windows.Controls.Button>("btnYear");
			this.btnMonth = this.GetControl<Galbenia.Windows.Controls.Button>("btnMonth");
			this.btnDay = this.GetControl<Galbenia.Windows.Controls.Button>("btnDay");
			CarpaClient.SaleSystem.USaleYMDAction action = ((CarpaClient.SaleSystem.USaleYMDAction)(this.Action));
			__button1.Click += new System.EventHandler(action.doStat);
			this.grid.RowDoubleClick += new System.EventHandler(action.doGridRow);
			this.btnYear.Click += new System.EventHandler(action.doShowYear);
			this.btnMonth.Click += new System.EventHandler(action.doShowMonth);
			this.btnDay.Click += new System.EventHandler(action.doShowDay);
		}
	}
}
