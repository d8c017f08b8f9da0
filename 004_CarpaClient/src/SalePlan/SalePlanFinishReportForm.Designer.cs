namespace CarpaClient.SalePlan
{
	using System;
	using CarpaClient.SalePlan;
	using Galbenia.Windows.Controls;
	public class SalePlanFinishReportForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.DropDownEdit nupname;
		
		internal Galbenia.Windows.Controls.DropDownEdit nnowname;
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			this.nupname = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("nupname");
			this.nnowname = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("nnowname");
			CarpaClient.SalePlan.SalePlanFinishReportAction action = ((CarpaClient.SalePlan.SalePlanFinishReportAction)(this.Action));
			__button1.Click += new System.EventHandler(action.doReport);
		}
	}
}
