/*
 * Resolves a title label, a BillState drop-down, a date editor and an Atype selector, then sends
 * the OK button's Click to WxAccountStatementQueryAction.DoOK.
 */
namespace CarpaClient.Wx {
    
    
    /// <summary>
    /// WxAccountStatementQueryForm 的 Controls Layer 。
    /// </summary>
    public class WxAccountStatementQueryForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.Label TitleLable;
        
        internal Galbenia.Windows.Controls.DropDownEdit BillState;
        
        internal GraspControls.GraspDateEdit Date;
        
        internal GraspControls.GraspXWSelectorEdit Atype;

        /// <summary>
        /// 初始化 WxAccountStatementQueryForm的 Action 。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.TitleLable = this.GetControl<Galbenia.Windows.Controls.Label>("TitleLable");
            // BillState, Date and Atype get no Change handler, so editing them runs nothing here.
            this.BillState = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("BillState");
            this.Date = this.GetControl<GraspControls.GraspDateEdit>("Date");
            this.Atype = this.GetControl<GraspControls.GraspXWSelectorEdit>("Atype");
            // The OK button is held only in a local and is fetched solely to attach DoOK.
            GraspControls.GraspOkButton __graspOkButton1 = this.GetControl<GraspControls.GraspOkButton>("__graspOkButton1");
            // The explicit cast throws InvalidCastException if Action is any other type.
            WxAccountStatementQueryAction action = ((WxAccountStatementQueryAction)(this.Action));
            __graspOkButton1.Click += new System.EventHandler(action.DoOK);
        }
    }
}
