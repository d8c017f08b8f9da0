/*
 * Resolves a grid and two buttons, and wires only the form's Loading and Closing events to a
 * CashRunFPAction.
 */
namespace CarpaClient.Report.finance {
    
    
    /// <summary>
    /// CashRunFPForm 的 Controls Layer 。
    /// </summary>
    public class CashRunFPForm : Galbenia.Windows.Controls.Form {
        
        internal GraspControls.GraspGrid MainGrid;
        
        internal GraspControls.GraspOkButton Confirm;
        
        internal GraspControls.GraspCancelButton BCancel;

        /// <summary>
        /// 初始化 CashRunFPForm的 Action 。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.MainGrid = this.GetControl<GraspControls.GraspGrid>("MainGrid");
            // Neither Confirm nor BCancel gets a Click handler in this method.
            this.Confirm = this.GetControl<GraspControls.GraspOkButton>("Confirm");
            this.BCancel = this.GetControl<GraspControls.GraspCancelButton>("BCancel");
            CashRunFPAction action = ((CashRunFPAction)(this.Action));
            this.Loading += new System.EventHandler(action.Form_Loading);
            // Closing passes CancelEventArgs, whose Cancel flag is the standard way for
            // DoFormClosing to keep the form open.
            this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.DoFormClosing);
        }
    }
}
