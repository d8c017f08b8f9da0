/*
 * Binds a form built around an RFGrid and routes its events to the action. A row double-click and
 * the unnamed button both call doShowBill, a row hover calls doRowMouseEnter, and btnInput calls
 * doInput.
 */
namespace CarpaClient.Stock
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    
    
    public class StockCqDetailForm : global::Galbenia.Windows.Controls.Form
    {
        
        internal global::Galbenia.Windows.Controls.HiddenField cxtype;
        
        internal global::Galbenia.Windows.Controls.Label repname;
        
        /// <summary>
        /// grid is typed as the client's RFGrid, yet its row events are subscribed through a cast
        /// to DataGrid. RFGrid must therefore be a DataGrid for the cast to succeed.
        /// </summary>
        internal CarpaClient.Controls.RFGrid grid;
        
        internal global::Galbenia.Windows.Controls.ReportAction printGrid;
        
        internal global::Galbenia.Windows.Controls.Button btnInput;
        
        #region InitializeComponent
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.cxtype = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("cxtype");
            this.repname = this.GetControl<global::Galbenia.Windows.Controls.Label>("repname");
            this.grid = this.GetControl<CarpaClient.Controls.RFGrid>("grid");
            this.printGrid = this.GetControl<global::Galbenia.Windows.Controls.ReportAction>("printGrid");
            this.btnInput = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnInput");
            // doShowBill is bound to both the grid and this button, so it receives either one as
            // sender.
            global::Galbenia.Windows.Controls.Button button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            StockCqDetailAction action = ((StockCqDetailAction)(this.Action));
            ((global::Galbenia.Windows.Controls.DataGrid)(this.grid)).RowDoubleClick += new System.EventHandler(action.doShowBill);
            ((global::Galbenia.Windows.Controls.DataGrid)(this.grid)).RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            ((global::Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnInput)).Click += new System.EventHandler(action.doInput);
            ((global::Galbenia.Windows.Controls.Primitives.ButtonBase)(button1)).Click += new System.EventHandler(action.doShowBill);
        }
        
        #endregion
    }
}
