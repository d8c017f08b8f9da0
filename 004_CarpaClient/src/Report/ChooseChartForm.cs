/*
 * Looks up the WaveType drop-down, the Confirm button and two hotkeys by name. The Confirm click
 * and __hotkey1 both call DoConfirm, so they behave the same, and __hotkey2 calls DoAltC.
 */
using Galbenia.Windows.Controls;
namespace CarpaClient.Report
{
	public class ChooseChartForm : Form
	{
		internal Galbenia.Windows.Controls.DropDownEdit WaveType;
		internal GraspControls.GraspButton Confirm;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			WaveType = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("WaveType");
			Confirm = base.GetControl<GraspControls.GraspButton>("Confirm");
			Galbenia.Windows.Controls.Hotkey __hotkey1 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
			Galbenia.Windows.Controls.Hotkey __hotkey2 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey2");


			// The cast throws if the form's action is not a ChooseChartAction.
			ChooseChartAction action = (ChooseChartAction)base.Action;

			Confirm.Click += action.DoConfirm;
		__hotkey1.Execute += action.DoConfirm;
		 __hotkey2.Execute += action.DoAltC;
		}
	}
}
