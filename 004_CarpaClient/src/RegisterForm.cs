/*
 * Looks up four text edits and two unnamed buttons, then wires them to a RegisterAction. The first
 * button calls GetRegNumber, the second calls Regstering, and closing the form calls doClosing.
 * Unlike the click handlers, doClosing receives a CancelEventArgs, so the action can set Cancel
 * and keep the form open.
 */
using Carpa.Silverlight.Framework;


using CarpaClient;
using Galbenia.Windows.Controls;

namespace CarpaClient
{
    public class RegisterForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.TextEdit ES1;
        internal Galbenia.Windows.Controls.TextEdit ES2;
        internal Galbenia.Windows.Controls.TextEdit ES3;
        internal Galbenia.Windows.Controls.TextEdit ES4;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.ES1 = this.GetControl<Galbenia.Windows.Controls.TextEdit>("ES1");
            this.ES2 = this.GetControl<Galbenia.Windows.Controls.TextEdit>("ES2");
            this.ES3 = this.GetControl<Galbenia.Windows.Controls.TextEdit>("ES3");
            this.ES4 = this.GetControl<Galbenia.Windows.Controls.TextEdit>("ES4");
            // Both buttons exist only as locals; their Click subscriptions are the only link this
            // class keeps to them.
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");

            RegisterAction action = ((RegisterAction)(this.Action));
            this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doClosing);
            __button1.Click += new System.EventHandler(action.GetRegNumber);
            __button2.Click += new System.EventHandler(action.Regstering);
        }
    }
}
