/*
 * Sends the four buttons of the Dzt registration screen to DztRegFormAction: __button1 through
 * __button4 go to RegClick, BdClick, PayClick and SetPasswordClick, in that order. The form
 * declares no fields, so after this method none of its controls can be reached through the form.
 */
namespace CarpaClient.WebShop
{
    using Galbenia.Windows.Controls;
    
    
    public class DztRegFormForm : Galbenia.Windows.Controls.Form
    {
#region This part of the code is maintained by the designer and should not be modified manually.
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            // Each pairing depends on the layout keeping the names __button1 to __button4;
            // swapping two names would swap their handlers without any error.
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button __button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Galbenia.Windows.Controls.Button __button4 = this.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            // The cast happens only after all four buttons are found, so a missing button fails
            // before any handler is attached.
            DztRegFormAction action = ((DztRegFormAction)(this.Action));
            __button1.Click += new System.EventHandler(action.RegClick);
            __button2.Click += new System.EventHandler(action.BdClick);
            __button3.Click += new System.EventHandler(action.PayClick);
            __button4.Click += new System.EventHandler(action.SetPasswordClick);
        }
#endregion
    }
}
