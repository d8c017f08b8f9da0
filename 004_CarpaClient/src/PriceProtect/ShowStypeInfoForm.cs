/*
 * Looks up the single grid of a display form and casts the action to check its type; no events are
 * wired.
 */
namespace CarpaClient.PriceProtect {
    using System;
    using Galbenia.Windows.Controls;


    /// <summary>
    /// ShowStypeInfoForm
    /// </summary>	
    public class ShowStypeInfoForm : Form {
        internal XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.grid = this.GetControl<XWGrid>("grid");
            ShowStypeInfoAction action = (ShowStypeInfoAction)this.Action;
        }
    }
    
}
