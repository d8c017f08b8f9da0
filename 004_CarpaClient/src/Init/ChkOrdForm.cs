/*
 * Stores a radio-button list and a confirm button from the form by name and hands the button's
 * click to ChkOrdAction.Confirm.
 */
using Galbenia.Windows.Controls;
namespace CarpaClient.Init
{

    public class ChkOrdForm : Form
    {
        internal RadioButtonList ListStyle;
        internal GraspControls.GraspButton Confirm;

        protected override void InitializeAction()
        {
            ListStyle = GetControl<RadioButtonList>("ListStyle");
            Confirm = GetControl<GraspControls.GraspButton>("Confirm");
            var action = (ChkOrdAction)this.Action;
            Confirm.Click += action.Confirm;
        }
    }
}
