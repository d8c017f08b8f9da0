/*
 * Looks up the grid and the voucher report action by name and hooks doAfterDataBind to the grid's
 * AfterDataBind event, so the action runs after each data bind of the grid.
 */
#pragma warning disable 1591

namespace CarpaClient.AC {
    
    
    public class Ac_VoucherExportForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.ReportAction voucher;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.voucher = this.GetControl<Galbenia.Windows.Controls.ReportAction>("voucher");
            // The cast throws InvalidCastException if Action is not an Ac_VoucherExportAction.
            CarpaClient.AC.Ac_VoucherExportAction action = ((CarpaClient.AC.Ac_VoucherExportAction)(this.Action));
            this.grid.AfterDataBind += new System.EventHandler(action.doAfterDataBind);
        }
    }
}

#pragma warning restore 1591
