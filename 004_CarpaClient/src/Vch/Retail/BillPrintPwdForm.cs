/*
 * Gets the pwd password box and attaches doOK on BillPrintPwdAction to the first unnamed button's
 * Click, the only event wired.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.vch.Retail {
    public class BillPrintPwdForm : Form {
        internal PasswordEdit pwd;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.pwd = this.GetControl<PasswordEdit>("pwd");
            Button button2 = this.GetControl<Button>("__button1");
            BillPrintPwdAction Action = (BillPrintPwdAction)this.Action;
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(button2)).Click += new System.EventHandler(Action.doOK);
        }
    }
}
