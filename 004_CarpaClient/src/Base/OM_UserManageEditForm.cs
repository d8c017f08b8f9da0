/*
 * Binds the user-name, password, account and type controls to fields, then sends account selector
 * changes to onClear and OK button clicks to doOK on OM_UserManageEditAction.
 */
using System.Windows.Markup;
using Galbenia.Windows.Controls;
using System;
using System.Windows;

namespace CarpaClient.Base
{
    public class OM_UserManageEditForm : Form
    {
        internal TextEdit te_UserName;
        internal PasswordEdit te_PassWord;
        internal XWSelectorEdit account;
        internal XWSelectorEdit btype;
        internal Button btnOK;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.te_UserName = this.GetControl<TextEdit>("te_UserName");

            this.te_PassWord = this.GetControl<PasswordEdit>("te_PassWord");
            this.account = this.GetControl<XWSelectorEdit>("account");
            this.btype = this.GetControl<XWSelectorEdit>("btype");
            this.btnOK = this.GetControl<Button>("btnOK");
            OM_UserManageEditAction formAction = (OM_UserManageEditAction)this.Action;
            // Only the account selector raises Change into the action; btype has no handler here.
            account.Change += formAction.onClear;
            btnOK.Click += formAction.doOK;
        }
    }
}
