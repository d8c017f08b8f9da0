/*
 * Binds a selector and an OK button. Clicking OK calls
 * PriceRulePriorityStypeInputAction.doConfirm, the form's only event.
 */
namespace CarpaClient {
    using System;
    using Galbenia.Windows.Controls;


    /// <summary>
    /// PriceRulePriorityStypeInputForm
    /// </summary>	
    public class PriceRulePriorityStypeInputForm : Form {
        internal XWSelectorEdit Subsite;
        internal Button btnOk;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.Subsite = this.GetControl<XWSelectorEdit>("Subsite");
            this.btnOk = this.GetControl<Button>("btnOk");
            PriceRulePriorityStypeInputAction action = (PriceRulePriorityStypeInputAction)this.Action;
            this.btnOk.Click += new EventHandler(action.doConfirm);
        }
    }
    
}
