/*
 * Fetches the form's single unnamed button by name, casts Action to ChangePasswordAction and sends
 * the button's click to doOk. No other control is stored or wired.
 */
using System;

namespace CarpaClient.Service {
    public class ChangePasswordForm : Galbenia.Windows.Controls.Form {
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            Galbenia.Windows.Controls.Button button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            ChangePasswordAction action = (ChangePasswordAction)Action;
            button1.Click += action.doOk;
        }

        public ChangePasswordForm() {
        }
    }
}
