/*
 * Binds a price setting dialog's grid, a combine-price check box and a priority radio list to
 * AdvancedPriceSetAction. Every edit goes to one change handler, and the form's closing goes to a
 * cancellable close handler.
 */
namespace CarpaClient.PriceProtect {
    using System;
    using Galbenia.Windows.Controls;


    /// <summary>
    /// AdvancedPriceSetForm
    /// </summary>	
    public class AdvancedPriceSetForm : Form {
        internal Label lblTitle;
        internal XWGrid grid;
        internal CheckBox iscombineprice;
        internal HPanel IsUnifiedPriority;
        internal RadioButtonList isunifiedpriority;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.lblTitle = this.GetControl<Label>("lblTitle");
            this.grid = this.GetControl<XWGrid>("grid");
            this.iscombineprice = this.GetControl<CheckBox>("iscombineprice");
            this.IsUnifiedPriority = this.GetControl<HPanel>("IsUnifiedPriority");
            this.isunifiedpriority = this.GetControl<RadioButtonList>("isunifiedpriority");
            Button button1 = this.GetControl<Button>("__button1");
            AdvancedPriceSetAction action = (AdvancedPriceSetAction)this.Action;
            // Closing passes CancelEventArgs, so doFormClose can set Cancel, which the form can
            // read to stop closing.
            this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doFormClose);
            // The grid, the check box and the radio list all report to doDataChange, giving the
            // action one signal for an edit in any of them.
            this.grid.Change += new EventHandler(action.doDataChange);
            this.iscombineprice.Change += new EventHandler(action.doDataChange);
            this.isunifiedpriority.Change += new EventHandler(action.doDataChange);
            button1.Click += new EventHandler(action.doOk);
        }
    }
    
}
