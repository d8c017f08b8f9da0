namespace CarpaClient.Vip
{
	using System;
	using CarpaClient.Vip;
	using Galbenia.Windows.Controls;
	public class UQueryConsumeDetailForListForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.XWSelectorEdit sOtype;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit vipcardno;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit sPtype;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit operate;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit syBranch;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit xOtype;
		
		internal Galbenia.Windows.Controls.XWGrid grid;
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			this.sOtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype");
			this.vipcardno = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("vipcardno");
			this.sPtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
			this.Branch = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
			this.Employee = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
			this.operate = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("operate");
			this.syBranch = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("syBranch");
			this.xOtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("xOtype");
			Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			CarpaClient.Vip.UQueryConsumeDetailForListAction action = ((CarpaClient.Vip.UQueryConsumeDetailForListAction)(this.Action));
			__button1.Click += new System.EventHandler(action.doStat);
		}
	}
}
