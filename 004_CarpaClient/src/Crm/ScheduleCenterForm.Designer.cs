#pragma warning disable 1591

namespace CarpaClient.Crm
{
	public class ScheduleCenterForm : Galbenia.Windows.Controls.Form
	{
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			ScheduleCenterAction action = (ScheduleCenterAction)this.Action;
		}
	}
}
#pragma warning restore 1591
