/*
 * Binds a title label, a radio button list of styles and a Confirm button, and routes the Confirm
 * click to QuickCreateTypeAction.Confirm. Nothing here reads the list's selection.
 */
using GraspControls;
using System.Windows.Controls;
using System.Windows;
using Galbenia.Windows.Controls;
using CarpaClient.Common;

namespace CarpaClient.Report.SalePeriod
{
	public class QuickCreateTypeForm : Form
	{
		internal Galbenia.Windows.Controls.Label labTitle;
		internal RadioButtonList ListStyle;
		internal GraspButton Confirm;

		protected override void InitializeAction()
		{
			labTitle = GetControl<Galbenia.Windows.Controls.Label>("labTitle");
			ListStyle = GetControl<RadioButtonList>("ListStyle");
			Confirm = GetControl<GraspButton>("Confirm");

			QuickCreateTypeAction action = (QuickCreateTypeAction)Action;
			Confirm.Click += action.Confirm;
		}
	}
}
