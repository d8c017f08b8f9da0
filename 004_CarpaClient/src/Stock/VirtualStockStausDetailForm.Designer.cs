namespace CarpaClient.Stock {
    using Galbenia.Windows.Controls;
    using Carpa.Silverlight;
    using Carpa.Silverlight.Framework;
    
    
    public partial class VirtualStockStausDetailForm : Form {
        
        internal HiddenField sorttype;
        
        internal Label startdate;
        
        internal Label enddate;
        
        internal TextLabel ktypeName;
        
        internal Controls.RFGrid grid;
        
        internal XWPrintButton btnPrint;
        
        internal HSpacer printPannel;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.sorttype = this.GetControl<HiddenField>("sorttype");
            this.startdate = this.GetControl<Label>("startdate");
            this.enddate = this.GetControl<Label>("enddate");
            this.ktypeName = this.GetControl<TextLabel>("ktypeName");
            this.grid = this.GetControl<Controls.RFGrid>("grid");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.printPannel = this.GetControl<HSpacer>("printPannel");
            Button button1 = this.GetControl<Button>("__button1");
            Button button2 = this.GetControl<Button>("__button2");
            VirtualStockStausDetailAction that = ((VirtualStockStausDetailAction)(base.Action));
            this.Loading += that.doFormLoading;
            this.grid.RowDoubleClick += that.doShowBill;
            this.grid.RowMouseEnter += that.doRowMouseEnter;
            button1.Click += that.doShowBill;
            button2.Click += that.doSort;
        }
    }
}
