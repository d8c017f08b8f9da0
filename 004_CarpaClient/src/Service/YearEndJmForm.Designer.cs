namespace CarpaClient.Service
{
	using System;
	using CarpaClient.Service;
	using Galbenia.Windows.Controls;
	public class YearEndJmForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			this.Branch = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
			Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			CarpaClient.Service.YearEndJmAction action = ((CarpaClient.Service.YearEndJmAction)(this.Action));
			__button1.Click += new System.EventHandler(action.doConfirm);
		}
	}
}
