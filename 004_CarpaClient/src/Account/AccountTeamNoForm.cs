/*
 * Looks up a number editor, two radio buttons and an OK button by name into internal fields, then
 * routes the OK click to doConfirm on the form's AccountTeamNoAction.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.Account
{
    public class AccountTeamNoForm : Form
    {
        internal NumberEdit teamno;
        internal RadioButton line;
        internal RadioButton bill;
        internal Button btnOk;

        protected override void InitializeAction()
        {
            teamno = GetControl<NumberEdit>("teamno");
            line = GetControl<RadioButton>("line");
            bill = GetControl<RadioButton>("bill");
            btnOk = GetControl<Button>("btnOk");
            // The explicit cast throws InvalidCastException if Action holds any other type.
            AccountTeamNoAction action = (AccountTeamNoAction)Action;
            btnOk.Click += action.doConfirm;
        }
    }
}
