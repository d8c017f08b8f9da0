using SelneFen.Stat;
#pragma warning disable 1591

namespace CarpaClient.Stat {
    using System;
    using System.Diagnostics;
    using System.Windows;
    using Galbenia.Windows.Controls;


    /// <summary>
    /// SendGoodsStatBtypeDetailForm
    /// </summary>
    public class SendGoodsStatBtypeDetailForm : Form {
        
        internal Label lblReport;
        
        internal Label lbldata;
        
        internal Controls.RFGrid grid;
        
        internal XWPrintButton btnPrint;
        
        internal ReportAction tReport;
        
        internal HSpacer printPannel;
        
        internal Button btnShowBill;
        
        internal Button btnFilter;
        
        internal Button btnBillType;
        
        [DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.lblReport = this.GetControl<Label>("lblReport");
            this.lbldata = this.GetControl<Label>("lbldata");
            this.grid = this.GetControl<Controls.RFGrid>("grid");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            // tReport is a ReportAction fetched by name just like the controls, and this method
            // attaches no handlers to it, to btnPrint or to printPannel.
            this.tReport = this.GetControl<ReportAction>("tReport");
            this.printPannel = this.GetControl<HSpacer>("printPannel");
            this.btnShowBill = this.GetControl<Button>("btnShowBill");
            this.btnFilter = this.GetControl<Button>("btnFilter");
            this.btnBillType = this.GetControl<Button>("btnBillType");
            SendGoodsStatBtypeDetailAction action = ((SendGoodsStatBtypeDetailAction)(this.Action));
            this.grid.AfterDataBind += new EventHandler(action.doAfterDataBind);
            this.grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(action.doRowRendering);
            // A row double-click and the btnShowBill click both call doShowBill, so either one
            // reaches the same code path.
            this.grid.RowDoubleClick += new EventHandler(action.doShowBill);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            this.btnShowBill.Click += new EventHandler(action.doShowBill);
            this.btnFilter.Click += new EventHandler(action.doFilter);
            this.btnBillType.Click += new EventHandler(action.doBillType);
        }
    }
}

#pragma warning restore 1591
