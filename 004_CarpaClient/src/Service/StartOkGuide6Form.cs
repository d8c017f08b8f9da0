/*
 * Looks up btnEmployee and attaches its click to doEmployee on a StartOkGuide6Action; this is the
 * only event wired here.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.Service
{
	#region 一键开账走查表单
	
	public class StartOkGuide6Form : Galbenia.Windows.Controls.Form
	{
		internal Button btnEmployee;

		protected override void InitializeAction()
		{
			btnEmployee = GetControl<Button>("btnEmployee");
			StartOkGuide6Action action = (StartOkGuide6Action)Action;
			btnEmployee.Click += action.doEmployee;
		}
	}
	
	#endregion
}
