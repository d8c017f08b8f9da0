/*
 * Resolves a panel, a status label and the Active button, and sends the button's click to
 * ActiveAccount on the ActivateAccountAction; this is the only event the form wires.
 */
using CarpaClient.Service;
namespace SelneFen.Service
{

    public class ActivateAccountForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.VPanel LS;
        internal Galbenia.Windows.Controls.TextLabel state;
        internal Galbenia.Windows.Controls.Button Active;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            LS = GetControl<Galbenia.Windows.Controls.VPanel>("LS");
            state = GetControl<Galbenia.Windows.Controls.TextLabel>("state");
            Active = GetControl<Galbenia.Windows.Controls.Button>("Active");
			var 动作=(ActivateAccountAction)this.Action;
			Active.Click += new System.EventHandler(动作.ActiveAccount);
		}
    }
}
