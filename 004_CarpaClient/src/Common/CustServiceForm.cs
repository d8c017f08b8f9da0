/*
 * Fetches two labels, two text editors, a hotkey and a confirm button. The editors' Validate
 * events go to DoValidateTel and DoValidateEmail, the hotkey's Execute goes to doSetDlInfo and the
 * button's click goes to doConfirm.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.Common
{
    public class CustServiceForm : Form
    {
        internal Label dlinfo;
        internal Label AppCruVer;

        protected override void InitializeAction()
        {
            dlinfo = GetControl<Label>("dlinfo");
            AppCruVer = GetControl<Label>("AppCruVer");
            TextEdit telEdit = GetControl<TextEdit>("__textEdit1");
            TextEdit emailEdit = GetControl<TextEdit>("__textEdit2");
            Hotkey dlInfoHotkey = GetControl<Hotkey>("__hotkey1");
            Button btnConfirm = GetControl<Button>("__button1");
            CustServiceAction action = (CustServiceAction)Action;
            telEdit.Validate += action.DoValidateTel;
            emailEdit.Validate += action.DoValidateEmail;
            dlInfoHotkey.Execute += action.doSetDlInfo;
            btnConfirm.Click += action.doConfirm;
        }
    }
}
