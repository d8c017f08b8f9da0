/*
 * Fetches a condition form's two hidden fields, two radio buttons and OK button, and sends the OK
 * click to doConfirm on ShowLineConditionAction. That click is the only event this form wires.
 */
using Carpa.Silverlight;
using Galbenia.Windows.Controls;

namespace CarpaClient.Common
{
    public class ShowLineConditionForm : Form
    {
        internal HiddenField typeid;
        internal HiddenField intvalue;
        internal RadioButton id0;
        internal RadioButton id1;
        internal Button btnOK;

        public ShowLineConditionForm()
        {
        }

        protected override void InitializeAction()
        {
            typeid = GetControl<HiddenField>("typeid");
            intvalue = GetControl<HiddenField>("intvalue");
            id0 = GetControl<RadioButton>("id0");
            id1 = GetControl<RadioButton>("id1");
            btnOK = GetControl<Button>("btnOK");

            // If the form carries a different action type, the cast fails with
            // InvalidCastException and btnOK gets no handler.
            ShowLineConditionAction mAction = (ShowLineConditionAction)Action;
            btnOK.Click+=mAction.doConfirm;
        }
    }
}
