/*
 * Binds a hidden field, two grids and a print button, then attaches a report action's two data
 * events, GetMasterData and InitDetailList, plus a click on an unnamed button. The report action,
 * like the button, is held only in a local. These subscriptions are therefore the only link
 * between it and AllotBillContinuousPrintAction.
 */
namespace CarpaClient.Vch {
    
    
    public class AllotBillContinuousPrintForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.HiddenField billnumberids;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.XWGrid grid2;
        
        internal Galbenia.Windows.Controls.XWPrintButton ReprotName;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.billnumberids = base.GetControl<Galbenia.Windows.Controls.HiddenField>("billnumberids");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.grid2 = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid2");
            this.ReprotName = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("ReprotName");
            Galbenia.Windows.Controls.ReportAction _ReportActionReportAction = base.GetControl<Galbenia.Windows.Controls.ReportAction>("__reportAction1");
            Galbenia.Windows.Controls.Button _ButtonButton = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            AllotBillContinuousPrintAction _action = ((AllotBillContinuousPrintAction)(this.Action));
            // Master data and the detail list come from two separate handlers, DoMasterData and
            // DoInitDetailList, so either can be changed without touching the other's
            // subscription.
            _ReportActionReportAction.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(_action.DoMasterData);
            _ReportActionReportAction.InitDetailList += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(_action.DoInitDetailList);
            _ButtonButton.Click += new System.EventHandler(_action.showexplain);
        }
    }
}
