/*
 * Binds a lock screen form to its action. A timeout drop-down, a password edit and two buttons are
 * looked up by name, and the two buttons' clicks go to the action's set-time and unlock handlers.
 */
namespace CarpaClient
{
    using System;
    using System.Windows;
    using System.Windows.Browser;
    using CarpaClient;
    using Carpa.Silverlight;
    using Galbenia.Windows.Controls;
    
    public class SystemLockPageV1Form : Form
    {
        internal DropDownEdit LockScreenTime;
        internal Button SetLockScreenTime;
        internal PasswordEdit pwd;
        internal Button btnLogin;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.LockScreenTime = this.GetControl<DropDownEdit>("LockScreenTime");
            this.SetLockScreenTime = this.GetControl<Button>("SetLockScreenTime");
            this.pwd = this.GetControl<PasswordEdit>("pwd");
            this.btnLogin = this.GetControl<Button>("btnLogin");
            SystemLockPageV1Action formAction = this.Action.As<SystemLockPageV1Action>();
            // Setting the lock time and unlocking are separate handlers, each reached only through
            // its own button.
            this.SetLockScreenTime.Click += formAction.DoSetLockScreenTime;
            this.btnLogin.Click += formAction.DoUnLockClick;
        }
        
        public SystemLockPageV1Form()
        {
        }
    }
}
