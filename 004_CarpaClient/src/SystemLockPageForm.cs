/*
 * Fetches a logo, a lock-time drop-down with its set button and a password edit, and routes the
 * set button and an unnamed image button to a SystemLockPageAction.
 */
namespace CarpaClient
{
    using Galbenia.Windows.Controls;
    using System.IO.IsolatedStorage;
    using System.Windows.Browser;
    using CarpaClient;
    using CarpaClient.Utils;
    using System;

    public class SystemLockPageForm : Form
    {
        internal Image logo;
        internal DropDownEdit LockScreenTime;
        internal Button SetLockScreenTime;
        internal PasswordEdit pwd;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.logo = base.GetControl<Image>("logo");
            this.LockScreenTime = base.GetControl<DropDownEdit>("LockScreenTime");
            this.SetLockScreenTime = base.GetControl<Button>("SetLockScreenTime");
            this.pwd = base.GetControl<PasswordEdit>("pwd");
            ImageButton __imageButton1 = base.GetControl<ImageButton>("__imageButton1");
            SystemLockPageAction action = (SystemLockPageAction)this.Action;
            // SetLockScreenTime's Click goes to DoSetLockScreenTime and __imageButton1's to
            // DoUnLockClick; the pwd field gets no handler here.
            this.SetLockScreenTime.Click += new System.EventHandler(action.DoSetLockScreenTime);
            __imageButton1.Click += new System.EventHandler(action.DoUnLockClick);
        }
    }
}
