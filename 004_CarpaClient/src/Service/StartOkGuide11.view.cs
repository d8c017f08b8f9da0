/*
 * Looks up the btnIniGoods button by name, casts the form's Action to StartOkGuide11Action, and
 * sends the button's Click to that action's doIniGoods.
 */
using Galbenia.Windows.Controls;
using System;
namespace CarpaClient.Service
{
    public class StartOkGuide11Form : Form
    {
        internal Button btnIniGoods;
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.btnIniGoods = this.GetControl<Button>("btnIniGoods");
            StartOkGuide11Action action = (StartOkGuide11Action)this.Action;
            this.btnIniGoods.Click += new System.EventHandler(action.doIniGoods);
        }
    }
}
