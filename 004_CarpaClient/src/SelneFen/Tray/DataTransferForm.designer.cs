#pragma warning disable 1591

namespace SelneFen.Tray {
    
    
    public class DataTransferForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.HiddenField IfAverageCostPrice;
        
        internal Galbenia.Windows.Controls.PageControl Tab;
        
        internal Galbenia.Windows.Controls.TabPage tb1;
        
        internal Galbenia.Windows.Controls.Label period;
        
        internal Galbenia.Windows.Controls.CheckBox cboxhis;
        
        internal Galbenia.Windows.Controls.CheckBox cboxBackUp;
        
        internal Galbenia.Windows.Controls.TabPage tb2;
        
        internal Galbenia.Windows.Controls.RadioButton dobill;
        
        internal Galbenia.Windows.Controls.RadioButton dobalance;
        
        internal Galbenia.Windows.Controls.CheckBox clearDraft;
        
        internal Galbenia.Windows.Controls.CheckBox clearOrder;
        
        internal Galbenia.Windows.Controls.CheckBox clearCompleteOrder;
        
        internal Galbenia.Windows.Controls.CheckBox chkRecPrice;
        
        internal Galbenia.Windows.Controls.CheckBox chkPriceTrack;
        
        internal Galbenia.Windows.Controls.CheckBox chkEventLog;
        
        internal Galbenia.Windows.Controls.CheckBox ClearMessage;
        
        internal Galbenia.Windows.Controls.CheckBox unfinishedinvoice;
        
        internal Galbenia.Windows.Controls.CheckBox ClearRecSalePrice;
        
        internal Galbenia.Windows.Controls.CheckBox chkRecSTypeBuyPrice;
        
        internal Galbenia.Windows.Controls.CheckBox chkRecSTypeSalePrice;
        
        internal Galbenia.Windows.Controls.CheckBox chkSTypePriceTrack;
        
        internal Galbenia.Windows.Controls.RadioButton chkcompleterequestbill;
        
        internal Galbenia.Windows.Controls.RadioButton chkallrequestbill;
        
        internal Galbenia.Windows.Controls.CheckBox unfinishedposbill;
        
        internal Galbenia.Windows.Controls.CheckBox stockage;
        
        internal Galbenia.Windows.Controls.CheckBox stock;
        
        internal Galbenia.Windows.Controls.CheckBox stype;
        
        internal Galbenia.Windows.Controls.CheckBox group;
        
        internal Galbenia.Windows.Controls.CheckBox PhysicalComplete;
        
        internal Galbenia.Windows.Controls.CheckBox chkdelstoporder;
        
        internal Galbenia.Windows.Controls.CheckBox clearCompleteAllotApply;
        
        internal Galbenia.Windows.Controls.CheckBox clearNoCompleteAllotApply;
        
        internal Galbenia.Windows.Controls.CheckBox clearNoNompleteOnshelves;
        
        internal Galbenia.Windows.Controls.CheckBox clearNoCompletePickAndTransport;
        
        internal Galbenia.Windows.Controls.CheckBox chkbillexcess;
        
        internal Galbenia.Windows.Controls.TabPage tb3;
        
        internal Galbenia.Windows.Controls.SpinEdit fyear;
        
        internal Galbenia.Windows.Controls.SpinEdit fperiod;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.TabPage tb4;
        
        internal Galbenia.Windows.Controls.CheckBox CareFinanceDataCheck;
        
        internal Galbenia.Windows.Controls.DropDownEdit CareFinanceData;
        
        internal Galbenia.Windows.Controls.Button btnDownStep;
        
        internal Galbenia.Windows.Controls.Button btnUpStep1;
        
        internal Galbenia.Windows.Controls.Button btnDownStep1;
        
        internal Galbenia.Windows.Controls.Button btnUpStep2;
        
        internal Galbenia.Windows.Controls.Button btnYearEnd;
        
        internal Galbenia.Windows.Controls.CloseButton btnClose;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.IfAverageCostPrice = base.GetControl<Galbenia.Windows.Controls.HiddenField>("IfAverageCostPrice");
            this.Tab = base.GetControl<Galbenia.Windows.Controls.PageControl>("Tab");
            this.tb1 = base.GetControl<Galbenia.Windows.Controls.TabPage>("tb1");
            this.period = base.GetControl<Galbenia.Windows.Controls.Label>("period");
            this.cboxhis = base.GetControl<Galbenia.Windows.Controls.CheckBox>("cboxhis");
            this.cboxBackUp = base.GetControl<Galbenia.Windows.Controls.CheckBox>("cboxBackUp");
            this.tb2 = base.GetControl<Galbenia.Windows.Controls.TabPage>("tb2");
            this.dobill = base.GetControl<Galbenia.Windows.Controls.RadioButton>("dobill");
            this.dobalance = base.GetControl<Galbenia.Windows.Controls.RadioButton>("dobalance");
            this.clearDraft = base.GetControl<Galbenia.Windows.Controls.CheckBox>("clearDraft");
            this.clearOrder = base.GetControl<Galbenia.Windows.Controls.CheckBox>("clearOrder");
            this.clearCompleteOrder = base.GetControl<Galbenia.Windows.Controls.CheckBox>("clearCompleteOrder");
            this.chkRecPrice = base.GetControl<Galbenia.Windows.Controls.CheckBox>("chkRecPrice");
            this.chkPriceTrack = base.GetControl<Galbenia.Windows.Controls.CheckBox>("chkPriceTrack");
            this.chkEventLog = base.GetControl<Galbenia.Windows.Controls.CheckBox>("chkEventLog");
            this.ClearMessage = base.GetControl<Galbenia.Windows.Controls.CheckBox>("ClearMessage");
            this.unfinishedinvoice = base.GetControl<Galbenia.Windows.Controls.CheckBox>("unfinishedinvoice");
            this.ClearRecSalePrice = base.GetControl<Galbenia.Windows.Controls.CheckBox>("ClearRecSalePrice");
            this.chkRecSTypeBuyPrice = base.GetControl<Galbenia.Windows.Controls.CheckBox>("chkRecSTypeBuyPrice");
            this.chkRecSTypeSalePrice = base.GetControl<Galbenia.Windows.Controls.CheckBox>("chkRecSTypeSalePrice");
            this.chkSTypePriceTrack = base.GetControl<Galbenia.Windows.Controls.CheckBox>("chkSTypePriceTrack");
            this.chkcompleterequestbill = base.GetControl<Galbenia.Windows.Controls.RadioButton>("chkcompleterequestbill");
            this.chkallrequestbill = base.GetControl<Galbenia.Windows.Controls.RadioButton>("chkallrequestbill");
            this.unfinishedposbill = base.GetControl<Galbenia.Windows.Controls.CheckBox>("unfinishedposbill");
            this.stockage = base.GetControl<Galbenia.Windows.Controls.CheckBox>("stockage");
            this.stock = base.GetControl<Galbenia.Windows.Controls.CheckBox>("stock");
            this.stype = base.GetControl<Galbenia.Windows.Controls.CheckBox>("stype");
            this.group = base.GetControl<Galbenia.Windows.Controls.CheckBox>("group");
            this.PhysicalComplete = base.GetControl<Galbenia.Windows.Controls.CheckBox>("PhysicalComplete");
            this.chkdelstoporder = base.GetControl<Galbenia.Windows.Controls.CheckBox>("chkdelstoporder");
            this.clearCompleteAllotApply = base.GetControl<Galbenia.Windows.Controls.CheckBox>("clearCompleteAllotApply");
            this.clearNoCompleteAllotApply = base.GetControl<Galbenia.Windows.Controls.CheckBox>("clearNoCompleteAllotApply");
            this.clearNoNompleteOnshelves = base.GetControl<Galbenia.Windows.Controls.CheckBox>("clearNoNompleteOnshelves");
            this.clearNoCompletePickAndTransport = base.GetControl<Galbenia.Windows.Controls.CheckBox>("clearNoCompletePickAndTransport");
            this.chkbillexcess = base.GetControl<Galbenia.Windows.Controls.CheckBox>("chkbillexcess");
            this.tb3 = base.GetControl<Galbenia.Windows.Controls.TabPage>("tb3");
            this.fyear = base.GetControl<Galbenia.Windows.Controls.SpinEdit>("fyear");
            this.fperiod = base.GetControl<Galbenia.Windows.Controls.SpinEdit>("fperiod");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.tb4 = base.GetControl<Galbenia.Windows.Controls.TabPage>("tb4");
            this.CareFinanceDataCheck = base.GetControl<Galbenia.Windows.Controls.CheckBox>("CareFinanceDataCheck");
            this.CareFinanceData = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("CareFinanceData");
            this.btnDownStep = base.GetControl<Galbenia.Windows.Controls.Button>("btnDownStep");
            this.btnUpStep1 = base.GetControl<Galbenia.Windows.Controls.Button>("btnUpStep1");
            this.btnDownStep1 = base.GetControl<Galbenia.Windows.Controls.Button>("btnDownStep1");
            this.btnUpStep2 = base.GetControl<Galbenia.Windows.Controls.Button>("btnUpStep2");
            this.btnYearEnd = base.GetControl<Galbenia.Windows.Controls.Button>("btnYearEnd");
            this.btnClose = base.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
            SelneFen.Tray.DataTransferAction informAction;
            informAction = ((SelneFen.Tray.DataTransferAction)(this.Action));
            this.Loaded += new System.EventHandler(informAction.doLoad);
            this.dobill.Click += new System.EventHandler(informAction.DoModeChange);
            this.dobalance.Click += new System.EventHandler(informAction.DoModeChange);
            this.clearOrder.Change += new System.EventHandler(informAction.doOrder);
            this.clearCompleteOrder.Change += new System.EventHandler(informAction.doCompleteOrder);
            this.stockage.Change += new System.EventHandler(informAction.OnChange_stockage);
            this.chkdelstoporder.Change += new System.EventHandler(informAction.doStopOrder);
            this.CareFinanceDataCheck.Click += new System.EventHandler(informAction.doCareFinanceDataCheckClick);
            this.btnDownStep.Click += new System.EventHandler(informAction.DoDownStep);
            this.btnUpStep1.Click += new System.EventHandler(informAction.DoUpStep1);
            this.btnDownStep1.Click += new System.EventHandler(informAction.DoDownStep1);
            this.btnUpStep2.Click += new System.EventHandler(informAction.DoUpStep2);
            this.btnYearEnd.Click += new System.EventHandler(informAction.doStart);
        }
    }
}

#pragma warning restore 1591
