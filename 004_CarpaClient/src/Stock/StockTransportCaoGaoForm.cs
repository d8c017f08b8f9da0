/*
 * Wires a grid-based list to StockTransportCaoGaoAction. The RFGrid, from CarpaClient.Controls,
 * raises four events into the action: row double-click, before and after data binding, and row
 * rendering. Its multi-select column and the selall check box each report their own Change. Five
 * buttons drive the remaining operations: pager refresh, voucher creation, red-word, delete and
 * batch pass.
 */
namespace CarpaClient.Stock {
    using Galbenia.Windows.Controls;
    using CarpaClient.Controls;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    
    public class StockTransportCaoGaoForm : Form {
        
        /// <summary>
        /// selall is a CheckBox, but its Change event is reached through EditBase.
        /// </summary>
        internal CheckBox selall;
        /// <summary>
        /// BeforeDataBind and AfterDataBind are subscribed separately, so doBindHistoryData runs
        /// before binding and doAfterDataBind runs after it.
        /// </summary>
        internal RFGrid grid;
        internal HSpacer printPannel;
        internal Button btnVich;
        internal Button btnRedBack;
        internal Button btnBatchDelete;
        internal Button btnBatchPass;
        
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.selall = base.GetControl<CheckBox>("selall");
            this.grid = base.GetControl<RFGrid>("grid");
            // The multi-select column is resolved right after the grid. Its Change goes to
            // doChange, a different method from selall's doSelAll.
            MultiSelectColumn __卍grid卍multiSelectColumn1 = base.GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            this.printPannel = base.GetControl<HSpacer>("printPannel");
            // __button1 is kept only in a local and runs doGridPagerRefresh.
            Button __button1 = base.GetControl<Button>("__button1");
            this.btnVich = base.GetControl<Button>("btnVich");
            this.btnRedBack = base.GetControl<Button>("btnRedBack");
            this.btnBatchDelete = base.GetControl<Button>("btnBatchDelete");
            this.btnBatchPass = base.GetControl<Button>("btnBatchPass");
            // The cast fails with InvalidCastException for any other action type, before any of
            // the eleven subscriptions below.
            StockTransportCaoGaoAction action = ((StockTransportCaoGaoAction)(this.Action));
            ((Galbenia.Windows.Controls.EditBase)(this.selall)).Change += new System.EventHandler(action.doSelAll);
            ((Galbenia.Windows.Controls.DataGrid)(this.grid)).RowDoubleClick += new System.EventHandler(action.doBillDouble);
            ((Galbenia.Windows.Controls.DataGrid)(this.grid)).BeforeDataBind += new System.EventHandler(action.doBindHistoryData);
            ((Galbenia.Windows.Controls.DataGrid)(this.grid)).AfterDataBind += new System.EventHandler(action.doAfterDataBind);
            ((Galbenia.Windows.Controls.DataGrid)(this.grid)).RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRowRendering);
            ((Galbenia.Windows.Controls.Column)(__卍grid卍multiSelectColumn1)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doChange);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button1)).Click += new System.EventHandler(action.doGridPagerRefresh);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnVich)).Click += new System.EventHandler(action.doCreateVoucherOneByOne);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnRedBack)).Click += new System.EventHandler(action.DoBillRedWord);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnBatchDelete)).Click += new System.EventHandler(action.doDelete);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnBatchPass)).Click += new System.EventHandler(action.doBatchPass);
        }
    }
}
