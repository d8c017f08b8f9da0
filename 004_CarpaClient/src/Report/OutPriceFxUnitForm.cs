/*
 * Looks up MinGrid, MaxGrid and Confirm by name and casts the form's action to
 * OutPriceFxUnitAction, attaching no events here.
 */
using Galbenia.Windows.Controls;
namespace CarpaClient.Report
{
	public class OutPriceFxUnitForm : Form
	{
		internal GraspControls.GraspGrid MinGrid;
		internal GraspControls.GraspGrid MaxGrid;
		internal GraspControls.GraspOkButton Confirm;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			MinGrid = base.GetControl<GraspControls.GraspGrid>("MinGrid");
			MaxGrid = base.GetControl<GraspControls.GraspGrid>("MaxGrid");
			Confirm = base.GetControl<GraspControls.GraspOkButton>("Confirm");


			// The cast throws if the form's action is of another type.
			OutPriceFxUnitAction action = (OutPriceFxUnitAction)base.Action;
		}
	}
}
