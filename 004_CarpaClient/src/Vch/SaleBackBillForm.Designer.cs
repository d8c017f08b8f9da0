namespace CarpaClient.Vch {
    
    using Galbenia.Windows.Controls;
    using System;
    
    
    public class SaleBackBillForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.Label lblTitle;
        
        internal Galbenia.Windows.Controls.HiddenField BillType;
        
        internal Galbenia.Windows.Controls.HiddenField BillID;
        
        internal Galbenia.Windows.Controls.HiddenField DefaultQty;
        
        internal Galbenia.Windows.Controls.HiddenField BillNumberId;
        
        internal Galbenia.Windows.Controls.HiddenField OldBillNumberId;
        
        internal Galbenia.Windows.Controls.HiddenField OldBillID;
        
        internal Galbenia.Windows.Controls.HiddenField CheckIndex;
        
        internal Galbenia.Windows.Controls.HiddenField hdnGridReadOnly;
        
        internal Galbenia.Windows.Controls.HiddenField hdnMngSerial;
        
        internal Galbenia.Windows.Controls.HiddenField VipCardNo;
        
        internal Galbenia.Windows.Controls.HiddenField VipCardKl;
        
        internal Galbenia.Windows.Controls.HiddenField vipcardtypeid;
        
        internal Galbenia.Windows.Controls.HiddenField GridType;
        
        internal Galbenia.Windows.Controls.HiddenField PriceTrack;
        
        internal Galbenia.Windows.Controls.HiddenField DoubleUnit;
        
        internal Galbenia.Windows.Controls.HiddenField Costing;
        
        internal Galbenia.Windows.Controls.HiddenField IfMultiCode;
        
        internal Galbenia.Windows.Controls.HiddenField PrintOrder;
        
        internal Galbenia.Windows.Controls.HiddenField PrintDraft;
        
        internal Galbenia.Windows.Controls.HiddenField hdnIfSaleBackSerialIn;
        
        internal Galbenia.Windows.Controls.HiddenField UserConfig;
        
        internal Galbenia.Windows.Controls.HiddenField MultAtype;
        
        internal Galbenia.Windows.Controls.TextLabel VipCardNote;
        
        internal Galbenia.Windows.Controls.TextLabel CouponNote;
        
        internal Galbenia.Windows.Controls.HiddenField CouponInfo;
        
        internal Galbenia.Windows.Controls.HiddenField UseExchangeCoupon;
        
        internal Galbenia.Windows.Controls.HiddenField CouponCashTotal00;
        
        internal Galbenia.Windows.Controls.HiddenField ktypeinfo;
        
        internal Galbenia.Windows.Controls.HiddenField btypePrint;
        
        internal Galbenia.Windows.Controls.HiddenField isini;
        
        internal Galbenia.Windows.Controls.HiddenField isyapi;
        
        internal Galbenia.Windows.Controls.HiddenField yapiorderid;
        
        internal Galbenia.Windows.Controls.HiddenField lanvatoStr;
        
        internal Galbenia.Windows.Controls.HiddenField MultBrand;
        
        internal Galbenia.Windows.Controls.HiddenField LanvatoBalance;
        
        internal Galbenia.Windows.Controls.TextLabel Checke;
        
        internal Galbenia.Windows.Controls.TextLabel UpdateE;
        
        internal Galbenia.Windows.Controls.TextLabel Checker;
        
        internal Galbenia.Windows.Controls.TextLabel Tallyer;
        
        internal Galbenia.Windows.Controls.NumberEdit Tax;
        
        internal Galbenia.Windows.Controls.NumberEdit Discount;
        
        internal Galbenia.Windows.Controls.DropDownEdit PriceType;
        
        internal Galbenia.Windows.Controls.Button VipInput;
        
        internal Galbenia.Windows.Controls.XWMenuButton BillAssistant;
        
        internal Galbenia.Windows.Controls.PopupMenu pmDropDown;
        
        internal Galbenia.Windows.Controls.MenuItem PricetableBtn;
        
        internal Galbenia.Windows.Controls.MenuItem ShowBalance;
        
        internal Galbenia.Windows.Controls.MenuItem StockQtyInTime;
        
        internal Galbenia.Windows.Controls.MenuItem StockPriceInfo;
        
        internal Galbenia.Windows.Controls.MenuItem ImportBill;
        
        internal Galbenia.Windows.Controls.MenuItem PriceAdjust;
        
        internal Galbenia.Windows.Controls.MenuItem HisSaleInof;
        
        internal Galbenia.Windows.Controls.MenuItem ShowHeadDetail;
        
        internal Galbenia.Windows.Controls.MenuItem modifyBill;
        
        internal Galbenia.Windows.Controls.MenuItem RedWord;
        
        internal Galbenia.Windows.Controls.MenuItem btnBillLog;
        
        internal Galbenia.Windows.Controls.MenuItem btnUpFile;
        
        internal Galbenia.Windows.Controls.MenuItem btnPrintRecord;
        
        internal Galbenia.Windows.Controls.MenuItem btnImport;
        
        internal Galbenia.Windows.Controls.MenuItem btnAddPrintCount;
        
        internal Galbenia.Windows.Controls.MenuItem btnBillCustom;
        
        internal Galbenia.Windows.Controls.MenuItem btnSendMessage;
        
        internal Galbenia.Windows.Controls.MenuItem DeleteIsQtyZero;
        
        internal Galbenia.Windows.Controls.VPanel FlowPanelParent;
        
        internal Galbenia.Windows.Controls.FlowPanel FlowPanel;
        
        internal Galbenia.Windows.Controls.DateEdit BillDate;
        
        internal Galbenia.Windows.Controls.TextEdit BillCode;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Btype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Denominated;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Department;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Stock;
        
        internal Galbenia.Windows.Controls.DropDownEdit Currency;
        
        internal Galbenia.Windows.Controls.NumberEdit ExchangeRate;
        
        internal Galbenia.Windows.Controls.DateLimitEdit AlertDay;
        
        internal Galbenia.Windows.Controls.NumberEdit CompleteTotal;
        
        internal Galbenia.Windows.Controls.NumberEdit InvoiceMoney;
        
        internal Galbenia.Windows.Controls.NumberEdit NCompleteTotal;
        
        internal Galbenia.Windows.Controls.NumberEdit NInvoiceMoney;
        
        internal Galbenia.Windows.Controls.TextEdit entryCode;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Explain;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Comment;
        
        internal Galbenia.Windows.Controls.NumberEdit ChargeOffTotal;
        
        internal Galbenia.Windows.Controls.NumberEdit NChargeOffTotal;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Atypeid1CanSelect;
        
        internal Galbenia.Windows.Controls.CheckBox IfInvoice;
        
        internal Galbenia.Windows.Controls.DateLimitEdit StockInDeadline;
        
        internal Galbenia.Windows.Controls.FlowPanel FlowPanel1;
        
        internal Galbenia.Windows.Controls.TextLabel ystotal;
        
        internal Galbenia.Windows.Controls.TextLabel yftotal;
        
        internal Galbenia.Windows.Controls.TextLabel yustotal;
        
        internal Galbenia.Windows.Controls.TextLabel yuftotal;
        
        internal Galbenia.Windows.Controls.TextLabel ysyftotal;
        
        internal Galbenia.Windows.Controls.VPanel pnlList;
        
        internal Galbenia.Windows.Controls.VPanel customPanel;
        
        internal CarpaClient.Controls.FXGrid Grid;
        
        internal Galbenia.Windows.Controls.ExpandablePageControl SerialPanel;
        
        internal Galbenia.Windows.Controls.Run SerialPanelRun;
        
        internal Galbenia.Windows.Controls.Button MultAtypeSelect;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Atype;
        
        internal Galbenia.Windows.Controls.NumberEdit TotalInmoney;
        
        internal Galbenia.Windows.Controls.NumberEdit Preference;
        
        internal Galbenia.Windows.Controls.NumberEdit AfterPreference;
        
        internal Galbenia.Windows.Controls.Button btnAllDiscount;
        
        internal Galbenia.Windows.Controls.TextEdit ShowAllDiscount;
        
        internal Galbenia.Windows.Controls.HPanel ptypeselect;
        
        internal Galbenia.Windows.Controls.DropDownEdit UserCodeOrFullName;
        
        internal Galbenia.Windows.Controls.TextEdit QueryFilter;
        
        internal Galbenia.Windows.Controls.Button QueryPtype;
        
        internal Galbenia.Windows.Controls.Button btnLanvatoBalance;
        
        internal Galbenia.Windows.Controls.Button auditBill;
        
        internal Galbenia.Windows.Controls.Button auditBillProcess;
        
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        
        internal Galbenia.Windows.Controls.ReportAction acReport;
        
        internal Galbenia.Windows.Controls.XWPrintButton SerialPrint;
        
        internal Galbenia.Windows.Controls.DropDownEdit SerialPrintNum;
        
        internal Galbenia.Windows.Controls.Button LoadSaleBill;
        
        internal Galbenia.Windows.Controls.Button LoadAuditBill;
        
        internal Galbenia.Windows.Controls.Button LoadDraft;
        
        internal Galbenia.Windows.Controls.Button VaildataDraft;
        
        internal Galbenia.Windows.Controls.Button VaildataSave;
        
        internal Galbenia.Windows.Controls.Button btnQueryAtype;
        
        internal Galbenia.Windows.Controls.Button btnQueryTransferAtype;
        
        internal Galbenia.Windows.Controls.Button btnPerformance;
        
        internal Galbenia.Windows.Controls.Button Import;
        
        internal Galbenia.Windows.Controls.Button btnQueryBill;
        
        internal Galbenia.Windows.Controls.CloseButton btnClose;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.lblTitle = base.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
            this.BillType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
            this.BillID = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillID");
            this.DefaultQty = base.GetControl<Galbenia.Windows.Controls.HiddenField>("DefaultQty");
            this.BillNumberId = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
            this.OldBillNumberId = base.GetControl<Galbenia.Windows.Controls.HiddenField>("OldBillNumberId");
            this.OldBillID = base.GetControl<Galbenia.Windows.Controls.HiddenField>("OldBillID");
            this.CheckIndex = base.GetControl<Galbenia.Windows.Controls.HiddenField>("CheckIndex");
            this.hdnGridReadOnly = base.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnGridReadOnly");
            this.hdnMngSerial = base.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnMngSerial");
            this.VipCardNo = base.GetControl<Galbenia.Windows.Controls.HiddenField>("VipCardNo");
            this.VipCardKl = base.GetControl<Galbenia.Windows.Controls.HiddenField>("VipCardKl");
            this.vipcardtypeid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("vipcardtypeid");
            this.GridType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("GridType");
            this.PriceTrack = base.GetControl<Galbenia.Windows.Controls.HiddenField>("PriceTrack");
            this.DoubleUnit = base.GetControl<Galbenia.Windows.Controls.HiddenField>("DoubleUnit");
            this.Costing = base.GetControl<Galbenia.Windows.Controls.HiddenField>("Costing");
            this.IfMultiCode = base.GetControl<Galbenia.Windows.Controls.HiddenField>("IfMultiCode");
            this.PrintOrder = base.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintOrder");
            this.PrintDraft = base.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintDraft");
            this.hdnIfSaleBackSerialIn = base.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnIfSaleBackSerialIn");
            this.UserConfig = base.GetControl<Galbenia.Windows.Controls.HiddenField>("UserConfig");
            this.MultAtype = base.GetControl<Galbenia.Windows.Controls.HiddenField>("MultAtype");
            this.VipCardNote = base.GetControl<Galbenia.Windows.Controls.TextLabel>("VipCardNote");
            this.CouponNote = base.GetControl<Galbenia.Windows.Controls.TextLabel>("CouponNote");
            this.CouponInfo = base.GetControl<Galbenia.Windows.Controls.HiddenField>("CouponInfo");
            this.UseExchangeCoupon = base.GetControl<Galbenia.Windows.Controls.HiddenField>("UseExchangeCoupon");
            this.CouponCashTotal00 = base.GetControl<Galbenia.Windows.Controls.HiddenField>("CouponCashTotal00");
            this.ktypeinfo = base.GetControl<Galbenia.Windows.Controls.HiddenField>("ktypeinfo");
            this.btypePrint = base.GetControl<Galbenia.Windows.Controls.HiddenField>("btypePrint");
            this.isini = base.GetControl<Galbenia.Windows.Controls.HiddenField>("isini");
            this.isyapi = base.GetControl<Galbenia.Windows.Controls.HiddenField>("isyapi");
            this.yapiorderid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("yapiorderid");
            this.lanvatoStr = base.GetControl<Galbenia.Windows.Controls.HiddenField>("lanvatoStr");
            this.MultBrand = base.GetControl<Galbenia.Windows.Controls.HiddenField>("MultBrand");
            this.LanvatoBalance = base.GetControl<Galbenia.Windows.Controls.HiddenField>("LanvatoBalance");
            Galbenia.Windows.Controls.Hotkey __hotkey1 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
            this.Checke = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Checke");
            this.UpdateE = base.GetControl<Galbenia.Windows.Controls.TextLabel>("UpdateE");
            this.Checker = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Checker");
            this.Tallyer = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Tallyer");
            this.Tax = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("Tax");
            this.Discount = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("Discount");
            this.PriceType = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("PriceType");
            this.VipInput = base.GetControl<Galbenia.Windows.Controls.Button>("VipInput");
            this.BillAssistant = base.GetControl<Galbenia.Windows.Controls.XWMenuButton>("BillAssistant");
            this.pmDropDown = base.GetControl<Galbenia.Windows.Controls.PopupMenu>("pmDropDown");
            this.PricetableBtn = base.GetControl<Galbenia.Windows.Controls.MenuItem>("PricetableBtn");
            this.ShowBalance = base.GetControl<Galbenia.Windows.Controls.MenuItem>("ShowBalance");
            this.StockQtyInTime = base.GetControl<Galbenia.Windows.Controls.MenuItem>("StockQtyInTime");
            this.StockPriceInfo = base.GetControl<Galbenia.Windows.Controls.MenuItem>("StockPriceInfo");
            this.ImportBill = base.GetControl<Galbenia.Windows.Controls.MenuItem>("ImportBill");
            this.PriceAdjust = base.GetControl<Galbenia.Windows.Controls.MenuItem>("PriceAdjust");
            this.HisSaleInof = base.GetControl<Galbenia.Windows.Controls.MenuItem>("HisSaleInof");
            this.ShowHeadDetail = base.GetControl<Galbenia.Windows.Controls.MenuItem>("ShowHeadDetail");
            this.modifyBill = base.GetControl<Galbenia.Windows.Controls.MenuItem>("modifyBill");
            this.RedWord = base.GetControl<Galbenia.Windows.Controls.MenuItem>("RedWord");
            this.btnBillLog = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillLog");
            this.btnUpFile = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnUpFile");
            this.btnPrintRecord = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnPrintRecord");
            this.btnImport = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnImport");
            this.btnAddPrintCount = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnAddPrintCount");
            this.btnBillCustom = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillCustom");
            this.btnSendMessage = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnSendMessage");
            this.DeleteIsQtyZero = base.GetControl<Galbenia.Windows.Controls.MenuItem>("DeleteIsQtyZero");
            this.FlowPanelParent = base.GetControl<Galbenia.Windows.Controls.VPanel>("FlowPanelParent");
            this.FlowPanel = base.GetControl<Galbenia.Windows.Controls.FlowPanel>("FlowPanel");
            this.BillDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate");
            this.BillCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
            this.Subsite = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
            this.Btype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Btype");
            this.Denominated = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Denominated");
            this.Employee = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            this.Department = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Department");
            this.Stock = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Stock");
            this.Currency = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Currency");
            this.ExchangeRate = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("ExchangeRate");
            this.AlertDay = base.GetControl<Galbenia.Windows.Controls.DateLimitEdit>("AlertDay");
            this.CompleteTotal = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("CompleteTotal");
            this.InvoiceMoney = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("InvoiceMoney");
            this.NCompleteTotal = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("NCompleteTotal");
            this.NInvoiceMoney = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("NInvoiceMoney");
            this.entryCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("entryCode");
            this.Explain = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
            this.Comment = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
            this.ChargeOffTotal = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("ChargeOffTotal");
            this.NChargeOffTotal = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("NChargeOffTotal");
            this.Atypeid1CanSelect = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Atypeid1CanSelect");
            this.IfInvoice = base.GetControl<Galbenia.Windows.Controls.CheckBox>("IfInvoice");
            this.StockInDeadline = base.GetControl<Galbenia.Windows.Controls.DateLimitEdit>("StockInDeadline");
            this.FlowPanel1 = base.GetControl<Galbenia.Windows.Controls.FlowPanel>("FlowPanel1");
            this.ystotal = base.GetControl<Galbenia.Windows.Controls.TextLabel>("ystotal");
            this.yftotal = base.GetControl<Galbenia.Windows.Controls.TextLabel>("yftotal");
            this.yustotal = base.GetControl<Galbenia.Windows.Controls.TextLabel>("yustotal");
            this.yuftotal = base.GetControl<Galbenia.Windows.Controls.TextLabel>("yuftotal");
            this.ysyftotal = base.GetControl<Galbenia.Windows.Controls.TextLabel>("ysyftotal");
            this.pnlList = base.GetControl<Galbenia.Windows.Controls.VPanel>("pnlList");
            this.customPanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("customPanel");
            Galbenia.Windows.Controls.Hotkey __hotkey2 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey2");
            Galbenia.Windows.Controls.Hotkey __hotkey3 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey3");
            Galbenia.Windows.Controls.Hotkey __hotkey4 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey4");
            Galbenia.Windows.Controls.Hotkey __hotkey5 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey5");
            Galbenia.Windows.Controls.Hotkey __hotkey6 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey6");
            this.Grid = base.GetControl<CarpaClient.Controls.FXGrid>("Grid");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn1 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn2 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn3 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn4 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn4");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn5 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn5");
            Galbenia.Windows.Controls.DateColumn __卍Grid卍dateColumn1 = base.GetControl<Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn1");
            Galbenia.Windows.Controls.DateColumn __卍Grid卍dateColumn2 = base.GetControl<Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn2");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn1 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn2 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn3 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn4 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn4");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn5 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn5");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn6 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn6");
            Galbenia.Windows.Controls.TextColumn __卍Grid卍textColumn1 = base.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍Grid卍textColumn1");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn7 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn7");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn8 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn8");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn9 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn9");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn10 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn10");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn11 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn11");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn6 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn6");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn7 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn7");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn12 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn12");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn13 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn13");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn14 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn14");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn15 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn15");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn16 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn16");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn17 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn17");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn18 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn18");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn19 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn19");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn20 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn20");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn21 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn21");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn22 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn22");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn23 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn23");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn24 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn24");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn25 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn25");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn26 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn26");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn27 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn27");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn28 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn28");
            Galbenia.Windows.Controls.DropDownColumn __卍Grid卍dropDownColumn1 = base.GetControl<Galbenia.Windows.Controls.DropDownColumn>("__卍Grid卍dropDownColumn1");
            Galbenia.Windows.Controls.XWDynamicColumn __卍Grid卍xWDynamicColumn1 = base.GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn29 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn29");
            Galbenia.Windows.Controls.RowDeleteColumn __卍Grid卍rowDeleteColumn1 = base.GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍Grid卍rowDeleteColumn1");
            this.SerialPanel = base.GetControl<Galbenia.Windows.Controls.ExpandablePageControl>("SerialPanel");
            this.SerialPanelRun = base.GetControl<Galbenia.Windows.Controls.Run>("SerialPanelRun");
            this.MultAtypeSelect = base.GetControl<Galbenia.Windows.Controls.Button>("MultAtypeSelect");
            this.Atype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Atype");
            this.TotalInmoney = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("TotalInmoney");
            this.Preference = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("Preference");
            this.AfterPreference = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("AfterPreference");
            this.btnAllDiscount = base.GetControl<Galbenia.Windows.Controls.Button>("btnAllDiscount");
            this.ShowAllDiscount = base.GetControl<Galbenia.Windows.Controls.TextEdit>("ShowAllDiscount");
            this.ptypeselect = base.GetControl<Galbenia.Windows.Controls.HPanel>("ptypeselect");
            this.UserCodeOrFullName = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("UserCodeOrFullName");
            this.QueryFilter = base.GetControl<Galbenia.Windows.Controls.TextEdit>("QueryFilter");
            this.QueryPtype = base.GetControl<Galbenia.Windows.Controls.Button>("QueryPtype");
            this.btnLanvatoBalance = base.GetControl<Galbenia.Windows.Controls.Button>("btnLanvatoBalance");
            this.auditBill = base.GetControl<Galbenia.Windows.Controls.Button>("auditBill");
            this.auditBillProcess = base.GetControl<Galbenia.Windows.Controls.Button>("auditBillProcess");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.acReport = base.GetControl<Galbenia.Windows.Controls.ReportAction>("acReport");
            this.SerialPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("SerialPrint");
            Galbenia.Windows.Controls.ReportAction __acReport1 = base.GetControl<Galbenia.Windows.Controls.ReportAction>("__reportAction1");
            this.SerialPrintNum = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("SerialPrintNum");
            this.LoadSaleBill = base.GetControl<Galbenia.Windows.Controls.Button>("LoadSaleBill");
            this.LoadAuditBill = base.GetControl<Galbenia.Windows.Controls.Button>("LoadAuditBill");
            this.LoadDraft = base.GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
            this.VaildataDraft = base.GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
            this.VaildataSave = base.GetControl<Galbenia.Windows.Controls.Button>("VaildataSave");
            this.btnQueryAtype = base.GetControl<Galbenia.Windows.Controls.Button>("btnQueryAtype");
            this.btnQueryTransferAtype = base.GetControl<Galbenia.Windows.Controls.Button>("btnQueryTransferAtype");
            this.btnPerformance = base.GetControl<Galbenia.Windows.Controls.Button>("btnPerformance");
            this.Import = base.GetControl<Galbenia.Windows.Controls.Button>("Import");
            this.btnQueryBill = base.GetControl<Galbenia.Windows.Controls.Button>("btnQueryBill");
            this.btnClose = base.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
            SaleBackBillAction action = ((SaleBackBillAction)(this.Action));
            this.Change += new System.EventHandler(action.doFormChange);
            this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doFormClose);
            this.Loaded += new System.EventHandler(action.doLoaded);
            __hotkey1.Execute += new System.EventHandler(action.doGridFocus);
            this.Tax.Change += new System.EventHandler(action.doChangeBillTax);
            this.Discount.Change += new System.EventHandler(action.doChangeBillDiscount);
            VipInput.Click+=new System.EventHandler(action.doVipCardInput);
            PricetableBtn.Click += new System.EventHandler(action.ShowPriceRule);
            ShowBalance.Click+=new System.EventHandler(action.doShowBalance);
            StockQtyInTime.Click+=new System.EventHandler(action.doStockQtyInTime);
            StockPriceInfo.Click+= new System.EventHandler(action.doPmPriceInfo);
            ImportBill.Click+=new System.EventHandler(action.doImportBill);
            PriceAdjust.Click+=new System.EventHandler(action.doPriceAdjust);
            HisSaleInof.Click+=new System.EventHandler(action.doShowHisSaleInfo);
            ShowHeadDetail.Click += new System.EventHandler(action.doShowHeadDetail);
            modifyBill.Click+=new System.EventHandler(action.doModiBill);
            RedWord.Click+=new System.EventHandler(action.doRedWord);
            btnBillLog.Click+=new System.EventHandler(action.dobtnBillLog);
            btnUpFile.Click+=new System.EventHandler(action.DoUpFile);
            btnPrintRecord.Click+=new System.EventHandler(action.dobtnPrintRecord);
            btnImport.Click+=new System.EventHandler(action.doImport);
            btnAddPrintCount.Click+=new System.EventHandler(action.doAddPrintCount);
            btnBillCustom.Click+=new System.EventHandler(action.doBillCustom);
            btnSendMessage.Click+=new System.EventHandler(action.doSendMessage);
            DeleteIsQtyZero.Click += new System.EventHandler(action.DoDeleteIsQtyZero);
            this.BillDate.Change += new System.EventHandler(action.doDataChange);
            this.BillCode.Change += new System.EventHandler(action.doDataChange);
            this.Subsite.Change += new System.EventHandler(action.doStypeChange);
            this.Btype.Change += new System.EventHandler(action.doBtypeChange);
            this.Btype.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(action.doBtypeSelectorSelected);
            this.Denominated.Change += new System.EventHandler(action.doBtypeChange);
            this.Employee.Change += new System.EventHandler(action.doEtypeChange);
            this.Department.Change += new System.EventHandler(action.doDataChange);
            this.Stock.Change += new System.EventHandler(action.doSaleBackKtypeChange);
            this.Currency.Change += new System.EventHandler(action.CurrencyChange);
            this.ExchangeRate.Change += new System.EventHandler(action.RateChange);
            this.NCompleteTotal.Change += new System.EventHandler(action.doNCompleteTotalChange);
            this.NInvoiceMoney.Change += new System.EventHandler(action.doNInvoiceMoneyChange);
            this.entryCode.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.DoEntryCodeEnter);
            this.Explain.Change += new System.EventHandler(action.doExpDataChange);
            this.Explain.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doExpEnterPress);
            this.Comment.Change += new System.EventHandler(action.doComDataChange);
            this.Comment.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doComEnterPress);
            this.NChargeOffTotal.Change += new System.EventHandler(action.ChangeChargeOffTotal);
            this.StockInDeadline.Change += new System.EventHandler(action.doDataChange);
            __hotkey2.Execute += new System.EventHandler(action.doCtrlShiftF2);
            __hotkey3.Execute += new System.EventHandler(action.doSelectGoodsNumber);
            __hotkey4.Execute += new System.EventHandler(action.doVipCardInput);
            __hotkey5.Execute += new System.EventHandler(action.doPjtm);
            __hotkey6.Execute += new System.EventHandler(action.doChangeRowState);
            this.Grid.Change += new System.EventHandler(action.doDataChange);
            this.Grid.NewRecord += new System.EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(action.doNewRecord);
            this.Grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
            this.Grid.RowDoubleClick += new System.EventHandler(action.doDisplayRowSerial);
            this.Grid.SelectionBeforeChanged += new System.EventHandler(action.doSelectionBeforeChanged);
            this.Grid.SelectionChanged += new System.EventHandler(action.doLoadSerial);
            this.Grid.SummaryChanged += new System.EventHandler(action.doSummaryChanged);
            this.Grid.RowDeleted += new System.EventHandler(action.onRowDelete);
            this.Grid.RowDeleting += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowDeletingEventArgs>(action.DoRowDeleting);
            __卍Grid卍xWSelectorColumn1.ShortcutPress += new System.EventHandler<Galbenia.Windows.Controls.SelectorShortcutPressEventArgs>(action.doViewOutSerial);
            __卍Grid卍xWSelectorColumn1.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doGetSNDisplayText);
            __卍Grid卍xWSelectorColumn1.DoubleClick += new System.EventHandler<Galbenia.Windows.Controls.SelectorDoubleClickEventArgs>(action.doViewOutSerial);
            __卍Grid卍xWSelectorColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doGridStockChange);
            __卍Grid卍xWSelectorColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPtypeChange);
            __卍Grid卍xWSelectorColumn4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPtypeChange);
            __卍Grid卍xWSelectorColumn5.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doItemChange);
            __卍Grid卍dateColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doProduceDateOrValidDateEnter);
            __卍Grid卍dateColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doProduceDateOrValidDateEnter);
            __卍Grid卍xWNumberColumn1.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍Grid卍xWNumberColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPriceChange);
            __卍Grid卍xWNumberColumn2.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍Grid卍xWNumberColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doTotalChange);
            __卍Grid卍xWNumberColumn3.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍Grid卍xWNumberColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doDiscountPriceChange);
            __卍Grid卍xWNumberColumn4.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍Grid卍xWNumberColumn4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doDiscountTotalChange);
            __卍Grid卍xWNumberColumn5.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍Grid卍xWNumberColumn5.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doTaxPriceChange);
            __卍Grid卍xWNumberColumn6.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍Grid卍xWNumberColumn6.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doTaxTotalChange);
            __卍Grid卍textColumn1.DoubleClick += new System.EventHandler(action.selectUnit);
            __卍Grid卍xWNumberColumn7.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doMQtyChange);
            __卍Grid卍xWNumberColumn8.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍Grid卍xWNumberColumn8.DoubleClick += new System.EventHandler(action.doSelectPrice);
            __卍Grid卍xWNumberColumn8.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCurmSalePriceChange);
            __卍Grid卍xWNumberColumn9.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍Grid卍xWNumberColumn9.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNSaleTotalChange);
            __卍Grid卍xWNumberColumn10.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doQtyChange);
            __卍Grid卍xWNumberColumn10.DoubleClick += new System.EventHandler(action.InputBasicNumber);
            __卍Grid卍xWNumberColumn11.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍Grid卍xWNumberColumn11.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNSalePriceChange);
            __卍Grid卍xWSelectorColumn6.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doSalesManChange);
            __卍Grid卍xWSelectorColumn7.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doSalesManChange);
            __卍Grid卍xWNumberColumn12.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doUnitRateChange);
            __卍Grid卍xWNumberColumn13.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNQtyChange);
            __卍Grid卍xWNumberColumn14.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doDiscountChange);
            __卍Grid卍xWNumberColumn15.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCompleteQtyChange);
            __卍Grid卍xWNumberColumn16.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍Grid卍xWNumberColumn16.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doGridNInvoiceMoneyChange);
            __卍Grid卍xWNumberColumn17.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍Grid卍xWNumberColumn18.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doInvoiceQtyChange);
            __卍Grid卍xWNumberColumn19.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍Grid卍xWNumberColumn19.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCurmDiscountPriceChange);
            __卍Grid卍xWNumberColumn20.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍Grid卍xWNumberColumn20.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNTotalChange);
            __卍Grid卍xWNumberColumn21.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doTaxChange);
            __卍Grid卍xWNumberColumn22.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍Grid卍xWNumberColumn22.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCurmTaxPriceChange);
            __卍Grid卍xWNumberColumn22.DoubleClick += new System.EventHandler(action.doSelectCurmTaxPrice);
            __卍Grid卍xWNumberColumn23.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍Grid卍xWNumberColumn23.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNTaxMoneyChange);
            __卍Grid卍xWNumberColumn24.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNTaxTotalChange);
            __卍Grid卍xWNumberColumn25.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍Grid卍xWNumberColumn26.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍Grid卍xWNumberColumn27.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍Grid卍xWNumberColumn28.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍Grid卍dropDownColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.onSelectChange);
            __卍Grid卍xWDynamicColumn1.BeforeNotifyConfig += new Galbenia.Windows.Controls.NotifyConfigEventHandler(action.SaleBillAction_BeforeNotifyConfig);
            __卍Grid卍xWNumberColumn29.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoReferPriceText);
            __卍Grid卍rowDeleteColumn1.Click += new System.EventHandler<Galbenia.Windows.Controls.RowDeleteColumnClickEventArgs>(action.onRowDelete);
            this.MultAtypeSelect.Click += new System.EventHandler(action.doMultAtypeSelect);
            this.Atype.Change += new System.EventHandler(action.doDataChange);
            this.TotalInmoney.Change += new System.EventHandler(action.doDataChange);
            this.Preference.Change += new System.EventHandler(action.doPreferenceChange);
            this.AfterPreference.Change += new System.EventHandler(action.doDataChange);
            this.btnAllDiscount.Click += new System.EventHandler(action.doAllDiscount);
            this.QueryFilter.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doMultQueryPtype);
            this.QueryPtype.Click += new System.EventHandler(action.doMultQueryPtype);
            this.btnLanvatoBalance.Click += new System.EventHandler(action.doLanvatoBalance);
            this.auditBill.Click += new System.EventHandler(action.DoChechBill);
            this.auditBillProcess.Click += new System.EventHandler(action.DoChechBillProcess);
            this.acReport.InitDetailList += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(action.doInitReportDetailList);
            this.acReport.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
            __acReport1.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetSerialReportMasterData);
            __acReport1.InitDetailList += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(action.doInitSerialReportDetailList);
            this.LoadSaleBill.Click += new System.EventHandler(action.doOldBill);
            this.LoadAuditBill.Click += new System.EventHandler(action.doLoadAuditBill);
            this.LoadDraft.Click += new System.EventHandler(action.doLoadDraft);
            this.VaildataDraft.Click += new System.EventHandler(action.doVaildata);
            this.VaildataSave.Click += new System.EventHandler(action.doVaildata);
            this.btnQueryAtype.Click += new System.EventHandler(action.doQueryAuditAtype);
            this.btnQueryTransferAtype.Click += new System.EventHandler(action.doQueryAuditAtype);
            this.btnPerformance.Click += new System.EventHandler(action.doPerformance);
            this.Import.Click += new System.EventHandler(action.ImportData);
            this.btnQueryBill.Click += new System.EventHandler(action.doQueryBill);
        }
    }
}
