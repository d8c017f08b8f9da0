/*
 * Fills the registration form's four fields (merchantname, usercode, pym, pwd) from named controls
 * and routes two events to a RegisterAction. A change in merchantname calls dochange, and a click
 * on "__button1" calls RegisterMerchant.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
namespace CarpaClient.Belvovel
{
    public class RegisterForm : Form
    {
        internal Galbenia.Windows.Controls.TextEdit merchantname;
        internal Galbenia.Windows.Controls.TextEdit usercode;
        internal Galbenia.Windows.Controls.TextEdit pym;
        internal Galbenia.Windows.Controls.PasswordEdit pwd;

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this lookup-and-wiring method by
        /// default.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            merchantname = base.GetControl<Galbenia.Windows.Controls.TextEdit>("merchantname");
            usercode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("usercode");
            pym = base.GetControl<Galbenia.Windows.Controls.TextEdit>("pym");
            pwd = base.GetControl<Galbenia.Windows.Controls.PasswordEdit>("pwd");
            Galbenia.Windows.Controls.Button button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            RegisterAction action = (RegisterAction)base.Action;
            // Both handlers are subscribed only after all four fields are set, so when dochange or
            // RegisterMerchant runs the fields already hold whatever GetControl returned.
            merchantname.Change += action.dochange;
            button1.Click += action.RegisterMerchant;
        }

        public RegisterForm()
        {
        }
    }
}
