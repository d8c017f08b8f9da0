/*
 * Fetches a grid, a multi-select column inside it, a report action and four buttons by name, then
 * wires grid, column and button events to Ac_VoucherCashFlowAction. The report action is stored
 * but gets no handler here. Row double-click and btnLookOver both run doShowBill, so that method
 * is reached from two different senders.
 */
namespace CarpaClient.AC {
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;
using Button = Galbenia.Windows.Controls.Button;
    
    
    public partial class Ac_VoucherCashFlowForm : Form {
        
        internal XWGrid grid;
        
        internal ReportAction cashflow;
        
        internal Button btnFilter;
        
        internal Button btnRefresh;
        
        internal Button btnLookOver;
        
        internal Button btnEditCashFlow;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // The column is looked up by its own key rather than through the grid, and is kept
            // only in a local because its sole use is the Change subscription below.
            Galbenia.Windows.Controls.MultiSelectColumn multiSelectColumn1 = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            this.cashflow = this.GetControl<Galbenia.Windows.Controls.ReportAction>("cashflow");
            this.btnFilter = this.GetControl<Galbenia.Windows.Controls.Button>("btnFilter");
            this.btnRefresh = this.GetControl<Galbenia.Windows.Controls.Button>("btnRefresh");
            this.btnLookOver = this.GetControl<Galbenia.Windows.Controls.Button>("btnLookOver");
            this.btnEditCashFlow = this.GetControl<Galbenia.Windows.Controls.Button>("btnEditCashFlow");
            Ac_VoucherCashFlowAction action = ((Ac_VoucherCashFlowAction)(this.Action));
            // doShowBill is also wired to btnLookOver's click, so it receives either the grid or
            // the button as sender and cannot assume one type.
            this.grid.RowDoubleClick += new System.EventHandler(action.doShowBill);
            this.grid.AfterDataBind += new System.EventHandler(action.doAfterDataBind);
            // Unlike the other subscriptions this one is typed with ColumnChangeEventArgs, so
            // doBillids must accept that argument type or a base of it.
            multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doBillids);
            this.btnFilter.Click += new System.EventHandler(action.doFilter);
            this.btnRefresh.Click += new System.EventHandler(action.doRefresh);
            this.btnLookOver.Click += new System.EventHandler(action.doShowBill);
            this.btnEditCashFlow.Click += new System.EventHandler(action.doEditCashFlow);
        }
    }
}
