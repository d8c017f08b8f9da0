namespace CarpaClient.Vch {
    using Galbenia.Windows.Controls;
    using Carpa.Silverlight;
    using Carpa.Silverlight.Framework;
    
    
    public partial class BillIndexAuditCxForm : Form {
        
        internal HiddenField checkValue;
        
        internal HiddenField vouchertype;
        
        internal PageControl tbControl;
        
        internal TabPage tb1;
        
        internal CheckBox selall;
        
        internal Button btnModifyBill;
        
        internal Button btnCosting;

        internal Button btnTransferCost;
        
        internal Controls.RFGrid grid;
        
        internal HSpacer printPannel;
        
        internal Button btnprint;
        
        internal Button btnCopyBill;
        
        internal Button btnmodifyBill;
        
        internal Button btnRedWord;
        
        internal Button financeBtn;
        
        internal Button btnDeleteBill;
        
        internal Button btnCreateVoucher;
        
        internal Button btnCreateVoucherOneByOne;
        
        internal Button btnConfirmSave;
        
        internal Button btnBatchOpForm;
        
        internal TabPage tb2;
        
        internal VPanel Info;
        
        internal Run bill;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.checkValue = this.GetControl<HiddenField>("checkValue");
            this.vouchertype = this.GetControl<HiddenField>("vouchertype");
            this.tbControl = this.GetControl<PageControl>("tbControl");
            this.tb1 = this.GetControl<TabPage>("tb1");
            this.selall = this.GetControl<CheckBox>("selall");
            this.btnModifyBill = this.GetControl<Button>("btnModifyBill");
            this.btnCosting = this.GetControl<Button>("btnCosting");
            this.btnTransferCost = this.GetControl<Button>("btnTransferCost");
            this.grid = this.GetControl<Controls.RFGrid>("grid");
            MultiSelectColumn gridmultiSelectColumn1 = this.GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            this.printPannel = this.GetControl<HSpacer>("printPannel");
            Button button1 = this.GetControl<Button>("__button1");
            this.btnprint = this.GetControl<Button>("btnprint");
            Button button2 = this.GetControl<Button>("__button2");
            this.btnCopyBill = this.GetControl<Button>("btnCopyBill");
            Button button3 = this.GetControl<Button>("__button3");
            this.btnmodifyBill = this.GetControl<Button>("btnmodifyBill");
            this.btnRedWord = this.GetControl<Button>("btnRedWord");
            this.financeBtn = this.GetControl<Button>("financeBtn");
            this.btnDeleteBill = this.GetControl<Button>("btnDeleteBill");
            this.btnCreateVoucher = this.GetControl<Button>("btnCreateVoucher");
            this.btnCreateVoucherOneByOne = this.GetControl<Button>("btnCreateVoucherOneByOne");
            this.btnConfirmSave = this.GetControl<Button>("btnConfirmSave");
            this.btnBatchOpForm = this.GetControl<Button>("btnBatchOpForm");
            this.tb2 = this.GetControl<TabPage>("tb2");
            this.Info = this.GetControl<VPanel>("Info");
            this.bill = this.GetControl<Run>("bill");
            BillIndexAuditCxAction that = ((BillIndexAuditCxAction)(base.Action));
            this.Loading += that.doFormLoading;
            this.Loaded += that.onFormLoaded;
            this.tbControl.Selected += that.onSelected;
            this.selall.Change += that.doSelAll;
            this.btnModifyBill.Click += that.doModifyPassBill;
            this.btnCosting.Click += that.OnCostCompute;
            this.btnTransferCost.Click += that.doTransferCost;
            this.grid.RowDoubleClick += that.doShowBill;
            this.grid.RowRendering += that.doRowRendering;
            this.grid.SelectionChanged += that.DoSelectionChanged;
            this.grid.BeforeDataBind += that.doBindHistoryData;
            this.grid.AfterDataBind += that.doAfterDataBind;
            gridmultiSelectColumn1.Change += that.doChange;
            button1.Click += that.doInput;
            this.btnprint.Click += that.continuousprint;
            button2.Click += that.doQueryChecke;
            this.btnCopyBill.Click += that.doCopyBill;
            button3.Click += that.doShowBill;
            this.btnmodifyBill.Click += that.doModiBill;
            this.btnRedWord.Click += that.doRedWord;
            this.financeBtn.Click += that.doFinance;
            this.btnDeleteBill.Click += that.doDeleteBill;
            this.btnCreateVoucher.Click += that.doCreateVoucher;
            this.btnCreateVoucherOneByOne.Click += that.doCreateVoucherOneByOne;
            this.btnConfirmSave.Click += that.doConfirmSave;
            this.btnBatchOpForm.Click += that.doBatchOpForm;
        }
    }
}
