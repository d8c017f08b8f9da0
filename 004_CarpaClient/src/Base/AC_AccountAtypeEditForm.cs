/*
 * Stores the account-type grid and OK button by name and makes the OK click run
 * AC_AccountAtypeEditAction.doOk.
 */
using Galbenia.Windows.Controls;


namespace CarpaClient.Base
{
    public class AC_AccountAtypeEditForm : Form
    {
        internal XWGrid grid;
        internal Button btnOk;

        protected override void InitializeAction()
        {
            grid = GetControl<XWGrid>("grid");
            btnOk = GetControl<Button>("btnOk");
            AC_AccountAtypeEditAction action = (AC_AccountAtypeEditAction)Action;
			btnOk.Click += action.doOk;
        }
    }
}
