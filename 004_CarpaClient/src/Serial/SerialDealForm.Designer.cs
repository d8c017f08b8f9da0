namespace CarpaClient.Serial {
    using Galbenia.Windows.Controls;
    using Carpa.Silverlight;
    using Carpa.Silverlight.Framework;
    
    
    public partial class SerialDealForm : Form {
        
        internal BarcodePrint barcodePrint;
        
        internal XWGrid grid;
        
        internal XWPrintButton btnPrint;
        
        internal HSpacer printPannel;
        
        internal Button btnprintSet;

        internal Button btnprint;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.barcodePrint = this.GetControl<BarcodePrint>("barcodePrint");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.printPannel = this.GetControl<HSpacer>("printPannel");
            Button button1 = this.GetControl<Button>("__button1");
            Button button2 = this.GetControl<Button>("__button2");
            Button button3 = this.GetControl<Button>("__button3");
            Button button4 = this.GetControl<Button>("__button4");
            Button button5 = this.GetControl<Button>("__button5");
            this.btnprintSet = this.GetControl<Button>("btnprintSet");
            this.btnprint = this.GetControl<Button>("btnprint");
            SerialDealAction that = ((SerialDealAction)(base.Action));
            this.grid.RowMouseEnter += that.doRowMouseEnter;
            this.grid.CellRendering += that.doCellRendering;
            this.grid.RowDoubleClick += that.doModify;
            button1.Click += that.doInput;
            button2.Click += that.doTrace;
            button3.Click += that.doFilter;
            button4.Click += that.doModify;
            button5.Click += that.doDelSerial;
            this.btnprintSet.Click += that.doPrintSet;
            this.btnprint.Click += that.doPrint;
        }
    }
}
