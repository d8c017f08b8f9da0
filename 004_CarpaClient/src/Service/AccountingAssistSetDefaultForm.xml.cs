/*
 * Fetches a panel, four selector edits and an OK button from the defaults form. Only the OK click
 * is wired, to doOk on AccountingAssistSetDefaultAction. The selectors get no handlers here.
 */
using Carpa.Silverlight;
using Galbenia.Windows.Controls;

namespace CarpaClient.Service
{
    public class AccountingAssistSetDefaultForm : Form
    {
        internal VPanel vpanel;
        internal XWSelectorEdit Stype;
        internal XWSelectorEdit Department;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit Btype;
        internal Button btnOk;

        public AccountingAssistSetDefaultForm()
        {
        }

        protected override void InitializeAction()
        {
            vpanel = GetControl<VPanel>("vpanel");
            Stype = GetControl<XWSelectorEdit>("Stype");
            Department = GetControl<XWSelectorEdit>("Department");
            Employee = GetControl<XWSelectorEdit>("Employee");
            Btype = GetControl<XWSelectorEdit>("Btype");
            btnOk = GetControl<Button>("btnOk");

            // If the action type does not match, this cast throws and btnOk is left without a
            // handler.
            AccountingAssistSetDefaultAction mAction = (AccountingAssistSetDefaultAction)Action;
            btnOk.Click+=mAction.doOk;
        }
    }    
}
