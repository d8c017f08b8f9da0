namespace CarpaClient.Stat {
    using Galbenia.Windows.Controls;
    using Carpa.Silverlight;
    using Carpa.Silverlight.Framework;
    
    
    public partial class EmployeeLiftBillDetailBaseForm : Form {
        
        internal HiddenField billType;
        
        internal XWGrid grid;
        
        internal XWPrintButton btnPrint;
        
        internal HSpacer printPannel;

        internal Button btnBillType;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.billType = this.GetControl<HiddenField>("billType");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.printPannel = this.GetControl<HSpacer>("printPannel");
            this.btnBillType = this.GetControl<Button>("btnBillType");
            Button button1 = this.GetControl<Button>("__button1");
            EmployeeLiftBillDetailBaseAction that = ((EmployeeLiftBillDetailBaseAction)(base.Action));
            this.Loading += that.doFormLoading;
            this.grid.RowDoubleClick += that.doShowBill;
            this.grid.RowMouseEnter += that.doMouseEnter;
            this.btnBillType.Click += that.doBillType;
            button1.Click += that.doShowBill;
        }
    }
}
