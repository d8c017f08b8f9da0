/*
 * Prepares a bill print form. InitializeAction fetches the hidden billnumberids and billtype
 * fields, a Run control, three grids, a print button and a ReportAction, then binds four events on
 * ContinuousBillPrintAction. The Run's ChildFormInitialized goes to doIni, and the ReportAction's
 * GetMasterData and InitDetailList go to DoMasterData and DoInitDetailList. The generated
 * __button1 goes to showexplain, and the three grids take no events here.
 */
namespace CarpaClient.Vch {
    
    
    /// <summary>
    /// ContinuousBillPrintForm
    /// </summary>
    public class ContinuousBillPrintForm : global::Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// Control billnumberids
        /// </summary>
        internal global::Galbenia.Windows.Controls.HiddenField billnumberids;
        
        /// <summary>
        /// Control billtype
        /// </summary>
        internal global::Galbenia.Windows.Controls.HiddenField billtype;
        
        /// <summary>
        /// Control RetailRun
        /// </summary>
        internal global::Galbenia.Windows.Controls.Run RetailRun;
        
        /// <summary>
        /// Control grid1
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWGrid grid1;
        
        /// <summary>
        /// Control grid2
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWGrid grid2;
        
        /// <summary>
        /// Control grid3
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWGrid grid3;
        
        /// <summary>
        /// Control ReprotName
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWPrintButton ReprotName;
        
        /// <summary>
        /// Control BillAction
        /// </summary>
        internal global::Galbenia.Windows.Controls.ReportAction BillAction;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            //------------------------------------------------------------------
            //获取动作。动作名称取自页面中的动作编号。
            //------------------------------------------------------------------
            this.billnumberids = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("billnumberids");
            // billnumberids and billtype are hidden fields, so they hold values on the form
            // without a visible editor.
            this.billtype = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("billtype");
            this.RetailRun = this.GetControl<global::Galbenia.Windows.Controls.Run>("RetailRun");
            this.grid1 = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid1");
            this.grid2 = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid2");
            this.grid3 = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid3");
            // ReprotName and BillAction are used as written. The id string, not the field name, is
            // what the lookup matches.
            this.ReprotName = this.GetControl<global::Galbenia.Windows.Controls.XWPrintButton>("ReprotName");
            this.BillAction = this.GetControl<global::Galbenia.Windows.Controls.ReportAction>("BillAction");

            //------------------------------------------------------------------
            //关联动作与控件
            //------------------------------------------------------------------
            global::Galbenia.Windows.Controls.Button btnShow = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
			ContinuousBillPrintAction action = (ContinuousBillPrintAction) this.Action;
            // ChildFormInitialized belongs to the Run control rather than the form, so doIni runs
            // whenever that control raises it, not as part of this method.
            this.RetailRun.ChildFormInitialized += action.doIni;
            // GetMasterData and InitDetailList are raised by the ReportAction, and the action's
            // handlers answer them. This method only makes the subscriptions.
            this.BillAction.GetMasterData += action.DoMasterData;
            this.BillAction.InitDetailList += action.DoInitDetailList;
            btnShow.Click += action.showexplain;
        }
    }
}
