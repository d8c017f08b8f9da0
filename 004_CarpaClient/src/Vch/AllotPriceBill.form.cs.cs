#pragma warning disable 1591

namespace CarpaClient.Vch
{
    /// <summary>
    /// Holds no bill logic of its own: each internal field is a reference to a control that the
    /// base Form knows under the same string name, and every event it wires is handled by
    /// AllotPriceBillAction. Code in the same assembly can reach the fields directly because they
    /// are internal. They are null until InitializeAction has run, so nothing may read them before
    /// then.
    /// </summary>
    public class AllotPriceBillForm : Galbenia.Windows.Controls.Form
    {
        
        /// <summary>
        /// BillType 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField BillType;
        
        /// <summary>
        /// DefaultQty 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField DefaultQty;
        
        /// <summary>
        /// BillNumberId 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField BillNumberId;
        
        /// <summary>
        /// CheckIndex 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField CheckIndex;
        
        /// <summary>
        /// hdnGridReadOnly 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField hdnGridReadOnly;
        
        /// <summary>
        /// hdnMngSerial 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField hdnMngSerial;
        
        /// <summary>
        /// GridType 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField GridType;
        
        /// <summary>
        /// PriceTrack 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField PriceTrack;
        
        /// <summary>
        /// DoubleUnit 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField DoubleUnit;
        
        /// <summary>
        /// Costing 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField Costing;
        
        /// <summary>
        /// IfMultiCode 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField IfMultiCode;
        
        /// <summary>
        /// PrintOrder 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField PrintOrder;
        
        /// <summary>
        /// PrintDraft 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField PrintDraft;
        
        /// <summary>
        /// UserConfig 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField UserConfig;
        
        /// <summary>
        /// FromBillNumberID 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField FromBillNumberID;
        
        /// <summary>
        /// Checke 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel Checke;
        
        /// <summary>
        /// UpdateE 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel UpdateE;
        
        /// <summary>
        /// Checker 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel Checker;
        
        /// <summary>
        /// Tallyer 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel Tallyer;
        
        /// <summary>
        /// VipCardNote 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.Label VipCardNote;
        
        /// <summary>
        /// PriceType 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit PriceType;
        
        /// <summary>
        /// BillAssistant 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.XWMenuButton BillAssistant;
        
        /// <summary>
        /// pmDropDown 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.PopupMenu pmDropDown;
        
        /// <summary>
        /// StockQtyInTime 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.MenuItem StockQtyInTime;
        
        /// <summary>
        /// ShowHeadDetail 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.MenuItem ShowHeadDetail;
        
        /// <summary>
        /// ImportBill 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.MenuItem ImportBill;
        
        /// <summary>
        /// PriceAdjust 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.MenuItem PriceAdjust;
        
        /// <summary>
        /// btnExplain 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.MenuItem btnExplain;
        
        /// <summary>
        /// modifyBill 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.MenuItem modifyBill;
        
        /// <summary>
        /// RedWord 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.MenuItem RedWord;
        
        /// <summary>
        /// btnBillLog 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.MenuItem btnBillLog;
        
        /// <summary>
        /// btnUpFile 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.MenuItem btnUpFile;
        
        /// <summary>
        /// btnPrintRecord 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.MenuItem btnPrintRecord;
        
        /// <summary>
        /// btnImport 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.MenuItem btnImport;
        
        /// <summary>
        /// btnAddPrintCount 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.MenuItem btnAddPrintCount;
        
        /// <summary>
        /// btnBillCustom 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.MenuItem btnBillCustom;
        
        /// <summary>
        /// btnSendMessage 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.MenuItem btnSendMessage;
        
        /// <summary>
        /// RefreashAccountQty 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.MenuItem RefreashAccountQty;
        
        /// <summary>
        /// RefreshVirtualStock 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.MenuItem RefreshVirtualStock;
        
        /// <summary>
        /// DeleteIsQtyZero 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.MenuItem DeleteIsQtyZero;
        
        /// <summary>
        /// FlowPanelParent 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel FlowPanelParent;
        
        /// <summary>
        /// FlowPanel 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.FlowPanel FlowPanel;
        
        /// <summary>
        /// BillDate 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit BillDate;
        
        /// <summary>
        /// BillCode 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.TextEdit BillCode;
        
        /// <summary>
        /// Employee 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
        
        /// <summary>
        /// Subsite 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;
        
        /// <summary>
        /// Department 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Department;
        
        /// <summary>
        /// StockOut 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit StockOut;
        
        /// <summary>
        /// StockIn 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit StockIn;
        
        /// <summary>
        /// Currency 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit Currency;
        
        /// <summary>
        /// ExchangeRate 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.TextEdit ExchangeRate;
        
        /// <summary>
        /// Explain 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Explain;
        
        /// <summary>
        /// Comment 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Comment;
        
        /// <summary>
        /// entryCode 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.TextEdit entryCode;
        
        /// <summary>
        /// warehouseoutday 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.DateLimitEdit warehouseoutday;
        
        /// <summary>
        /// linkAddr 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.TextEdit linkAddr;
        
        /// <summary>
        /// linkMan 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.TextEdit linkMan;
        
        /// <summary>
        /// linkTel 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.TextEdit linkTel;
        
        /// <summary>
        /// IsNeedTransport 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox IsNeedTransport;
        
        /// <summary>
        /// StockInDeadline 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.DateLimitEdit StockInDeadline;
        
        /// <summary>
        /// pnlList 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel pnlList;
        
        /// <summary>
        /// customPanel 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel customPanel;
        
        /// <summary>
        /// Grid 命名容器
        /// </summary>
        internal CarpaClient.Controls.FXGrid Grid;
        
        /// <summary>
        /// SerialPanel 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.ExpandablePageControl SerialPanel;
        
        /// <summary>
        /// SerialPanelRun 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.Run SerialPanelRun;
        
        /// <summary>
        /// UserCodeOrFullName 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit UserCodeOrFullName;
        
        /// <summary>
        /// QueryFilter 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.TextEdit QueryFilter;
        
        /// <summary>
        /// QueryPtype 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.Button QueryPtype;
        
        /// <summary>
        /// auditBill 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.Button auditBill;
        
        /// <summary>
        /// auditBillProcess 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.Button auditBillProcess;
        
        /// <summary>
        /// btnPrint 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        
        /// <summary>
        /// acReport 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.ReportAction acReport;
        
        /// <summary>
        /// SerialPrint 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.XWPrintButton SerialPrint;
        
        /// <summary>
        /// SerialPrintNum 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit SerialPrintNum;
        
        /// <summary>
        /// LoadAuditBill 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.Button LoadAuditBill;
        
        /// <summary>
        /// LoadAllotApplyBill 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.Button LoadAllotApplyBill;
        
        /// <summary>
        /// LoadDraft 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.Button LoadDraft;
        
        /// <summary>
        /// VaildataDraft 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.Button VaildataDraft;
        
        /// <summary>
        /// VaildataSave 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.Button VaildataSave;
        
        /// <summary>
        /// btnQueryAtype 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnQueryAtype;
        
        /// <summary>
        /// btnClose 命名容器
        /// </summary>
        internal Galbenia.Windows.Controls.CloseButton btnClose;
        
        /// <summary>
        /// The debugger treats this method as non-user code and steps over it. The order inside
        /// matters: every lookup comes before the first subscription, because each subscription
        /// dereferences a field or local assigned above it. Events are subscribed with +=, so each
        /// run adds one more copy of every handler; running it twice on the same form would make
        /// each event call its handler twice.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() 
        {
            // The hidden fields come first. The string passed to GetControl is the only link
            // between a field and its control, so renaming a field or a control in one place only
            // leaves that lookup asking for a name that no longer matches. The type argument sets
            // the type of the returned reference.
            this.BillType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
            this.DefaultQty = base.GetControl<Galbenia.Windows.Controls.HiddenField>("DefaultQty");
            this.BillNumberId = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
            this.CheckIndex = base.GetControl<Galbenia.Windows.Controls.HiddenField>("CheckIndex");
            this.hdnGridReadOnly = base.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnGridReadOnly");
            this.hdnMngSerial = base.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnMngSerial");
            this.GridType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("GridType");
            this.PriceTrack = base.GetControl<Galbenia.Windows.Controls.HiddenField>("PriceTrack");
            this.DoubleUnit = base.GetControl<Galbenia.Windows.Controls.HiddenField>("DoubleUnit");
            this.Costing = base.GetControl<Galbenia.Windows.Controls.HiddenField>("Costing");
            this.IfMultiCode = base.GetControl<Galbenia.Windows.Controls.HiddenField>("IfMultiCode");
            this.PrintOrder = base.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintOrder");
            this.PrintDraft = base.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintDraft");
            this.UserConfig = base.GetControl<Galbenia.Windows.Controls.HiddenField>("UserConfig");
            this.FromBillNumberID = base.GetControl<Galbenia.Windows.Controls.HiddenField>("FromBillNumberID");
            // Checke, UpdateE, Checker and Tallyer are fetched as TextLabel, while VipCardNote on
            // the next line is fetched as the plain Label type. None of these five gets an event
            // handler in this method.
            this.Checke = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Checke");
            this.UpdateE = base.GetControl<Galbenia.Windows.Controls.TextLabel>("UpdateE");
            this.Checker = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Checker");
            this.Tallyer = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Tallyer");
            this.VipCardNote = base.GetControl<Galbenia.Windows.Controls.Label>("VipCardNote");
            // PriceType is a drop-down editor but gets no Change handler here. BillAssistant and
            // pmDropDown are also fetched without handlers; only the menu items after them receive
            // Click handlers.
            this.PriceType = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("PriceType");
            this.BillAssistant = base.GetControl<Galbenia.Windows.Controls.XWMenuButton>("BillAssistant");
            this.pmDropDown = base.GetControl<Galbenia.Windows.Controls.PopupMenu>("pmDropDown");
            // This block fetches seventeen MenuItem fields, StockQtyInTime through
            // DeleteIsQtyZero, and each of them gets exactly one Click handler in the wiring
            // below. None of these handlers is shared with another menu item.
            this.StockQtyInTime = base.GetControl<Galbenia.Windows.Controls.MenuItem>("StockQtyInTime");
            this.ShowHeadDetail = base.GetControl<Galbenia.Windows.Controls.MenuItem>("ShowHeadDetail");
            this.ImportBill = base.GetControl<Galbenia.Windows.Controls.MenuItem>("ImportBill");
            this.PriceAdjust = base.GetControl<Galbenia.Windows.Controls.MenuItem>("PriceAdjust");
            this.btnExplain = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnExplain");
            this.modifyBill = base.GetControl<Galbenia.Windows.Controls.MenuItem>("modifyBill");
            this.RedWord = base.GetControl<Galbenia.Windows.Controls.MenuItem>("RedWord");
            this.btnBillLog = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillLog");
            this.btnUpFile = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnUpFile");
            this.btnPrintRecord = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnPrintRecord");
            this.btnImport = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnImport");
            this.btnAddPrintCount = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnAddPrintCount");
            this.btnBillCustom = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillCustom");
            this.btnSendMessage = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnSendMessage");
            this.RefreashAccountQty = base.GetControl<Galbenia.Windows.Controls.MenuItem>("RefreashAccountQty");
            this.RefreshVirtualStock = base.GetControl<Galbenia.Windows.Controls.MenuItem>("RefreshVirtualStock");
            this.DeleteIsQtyZero = base.GetControl<Galbenia.Windows.Controls.MenuItem>("DeleteIsQtyZero");
            // FlowPanelParent and FlowPanel are stored as fields but get no handlers in this
            // method.
            this.FlowPanelParent = base.GetControl<Galbenia.Windows.Controls.VPanel>("FlowPanelParent");
            this.FlowPanel = base.GetControl<Galbenia.Windows.Controls.FlowPanel>("FlowPanel");
            // Header editors run from BillDate to StockInDeadline. BillDate, BillCode, Department,
            // warehouseoutday and StockInDeadline all report changes to the shared doDataChange.
            // Employee, Subsite, StockOut, StockIn, Currency, Explain, Comment and entryCode get
            // their own handlers. ExchangeRate, linkAddr, linkMan, linkTel and IsNeedTransport get
            // none here.
            this.BillDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate");
            this.BillCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
            this.Employee = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            this.Subsite = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
            this.Department = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Department");
            this.StockOut = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("StockOut");
            this.StockIn = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("StockIn");
            this.Currency = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Currency");
            this.ExchangeRate = base.GetControl<Galbenia.Windows.Controls.TextEdit>("ExchangeRate");
            this.Explain = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
            this.Comment = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
            this.entryCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("entryCode");
            this.warehouseoutday = base.GetControl<Galbenia.Windows.Controls.DateLimitEdit>("warehouseoutday");
            this.linkAddr = base.GetControl<Galbenia.Windows.Controls.TextEdit>("linkAddr");
            this.linkMan = base.GetControl<Galbenia.Windows.Controls.TextEdit>("linkMan");
            this.linkTel = base.GetControl<Galbenia.Windows.Controls.TextEdit>("linkTel");
            this.IsNeedTransport = base.GetControl<Galbenia.Windows.Controls.CheckBox>("IsNeedTransport");
            this.StockInDeadline = base.GetControl<Galbenia.Windows.Controls.DateLimitEdit>("StockInDeadline");
            // pnlList and customPanel are only stored; no event of either panel is subscribed in
            // this method.
            this.pnlList = base.GetControl<Galbenia.Windows.Controls.VPanel>("pnlList");
            this.customPanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("customPanel");
            // The twenty hotkeys are held only in locals, so this class keeps no reference to them
            // after the method returns. Their Execute handlers can therefore only be attached or
            // changed here. The number in each lookup name is what ties a hotkey to the handler it
            // receives below.
            Galbenia.Windows.Controls.Hotkey __hotkey1 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
            Galbenia.Windows.Controls.Hotkey __hotkey2 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey2");
            Galbenia.Windows.Controls.Hotkey __hotkey3 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey3");
            Galbenia.Windows.Controls.Hotkey __hotkey4 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey4");
            Galbenia.Windows.Controls.Hotkey __hotkey5 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey5");
            Galbenia.Windows.Controls.Hotkey __hotkey6 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey6");
            Galbenia.Windows.Controls.Hotkey __hotkey7 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey7");
            Galbenia.Windows.Controls.Hotkey __hotkey8 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey8");
            Galbenia.Windows.Controls.Hotkey __hotkey9 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey9");
            Galbenia.Windows.Controls.Hotkey __hotkey10 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey10");
            Galbenia.Windows.Controls.Hotkey __hotkey11 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey11");
            Galbenia.Windows.Controls.Hotkey __hotkey12 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey12");
            Galbenia.Windows.Controls.Hotkey __hotkey13 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey13");
            Galbenia.Windows.Controls.Hotkey __hotkey14 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey14");
            Galbenia.Windows.Controls.Hotkey __hotkey15 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey15");
            Galbenia.Windows.Controls.Hotkey __hotkey16 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey16");
            Galbenia.Windows.Controls.Hotkey __hotkey17 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey17");
            Galbenia.Windows.Controls.Hotkey __hotkey18 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey18");
            Galbenia.Windows.Controls.Hotkey __hotkey19 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey19");
            Galbenia.Windows.Controls.Hotkey __hotkey20 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey20");
            // Grid is the one control typed from the CarpaClient.Controls namespace rather than
            // Galbenia. It receives seven grid-level handlers below, and its columns are fetched
            // as separate locals right after it.
            this.Grid = base.GetControl<CarpaClient.Controls.FXGrid>("Grid");
            // Columns are fetched by names that carry the grid name between 卍 marks, followed by a
            // per-type counter. The handler each column gets depends only on that counter. For
            // example, xWSelectorColumn2 gets doGridStypeStockChange and xWSelectorColumn3 gets
            // doGridInStockChange, so renumbering a column gives it another column's handlers.
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn1 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn2 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn3 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn4 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn4");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn5 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn5");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn6 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn6");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn7 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn7");
            // The two date columns each get one Change handler: dateColumn1 goes to
            // doProduceDateInfoChange and dateColumn2 goes to doValidDateChange.
            Galbenia.Windows.Controls.DateColumn __卍Grid卍dateColumn1 = base.GetControl<Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn1");
            Galbenia.Windows.Controls.DateColumn __卍Grid卍dateColumn2 = base.GetControl<Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn2");
            Galbenia.Windows.Controls.XWDynamicColumn __卍Grid卍xWDynamicColumn1 = base.GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
            Galbenia.Windows.Controls.TextColumn __卍Grid卍textColumn1 = base.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍Grid卍textColumn1");
            // The seven number columns have different wiring. Columns 1 and 4 also take
            // DoubleClick, columns 2, 3 and 5 also take GetDisplayText, and columns 6 and 7 take
            // Change only.
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn1 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn2 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn3 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn4 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn4");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn5 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn5");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn6 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn6");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn7 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn7");
            // The row delete column is the only column wired through Click, to onRowDelete.
            Galbenia.Windows.Controls.RowDeleteColumn __卍Grid卍rowDeleteColumn1 = base.GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍Grid卍rowDeleteColumn1");
            // SerialPanel and SerialPanelRun are stored as fields with no handlers here.
            this.SerialPanel = base.GetControl<Galbenia.Windows.Controls.ExpandablePageControl>("SerialPanel");
            this.SerialPanelRun = base.GetControl<Galbenia.Windows.Controls.Run>("SerialPanelRun");
            // UserCodeOrFullName and QueryFilter are stored without handlers. Of the buttons that
            // follow, QueryPtype is the first to be wired.
            this.UserCodeOrFullName = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("UserCodeOrFullName");
            this.QueryFilter = base.GetControl<Galbenia.Windows.Controls.TextEdit>("QueryFilter");
            this.QueryPtype = base.GetControl<Galbenia.Windows.Controls.Button>("QueryPtype");
            this.auditBill = base.GetControl<Galbenia.Windows.Controls.Button>("auditBill");
            this.auditBillProcess = base.GetControl<Galbenia.Windows.Controls.Button>("auditBillProcess");
            // btnPrint and SerialPrint are print buttons that get no handlers here. The report
            // callbacks are attached to acReport and to the local __reportAction1 instead.
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.acReport = base.GetControl<Galbenia.Windows.Controls.ReportAction>("acReport");
            this.SerialPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("SerialPrint");
            // This second report action is held only as a local. Its two callbacks go to the
            // serial variants of the report handlers, so its data path is kept apart from
            // acReport's.
            Galbenia.Windows.Controls.ReportAction __reportAction1 = base.GetControl<Galbenia.Windows.Controls.ReportAction>("__reportAction1");
            // SerialPrintNum is a drop-down that is stored without any handler.
            this.SerialPrintNum = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("SerialPrintNum");
            // These six buttons each get one Click handler. VaildataDraft and VaildataSave are the
            // exception: both are wired to the same method.
            this.LoadAuditBill = base.GetControl<Galbenia.Windows.Controls.Button>("LoadAuditBill");
            this.LoadAllotApplyBill = base.GetControl<Galbenia.Windows.Controls.Button>("LoadAllotApplyBill");
            this.LoadDraft = base.GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
            this.VaildataDraft = base.GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
            this.VaildataSave = base.GetControl<Galbenia.Windows.Controls.Button>("VaildataSave");
            this.btnQueryAtype = base.GetControl<Galbenia.Windows.Controls.Button>("btnQueryAtype");
            this.btnClose = base.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");

            // The form's Action is cast, not tested. If it is some other type, the cast throws
            // InvalidCastException before any handler is attached, although every field above is
            // already filled. If Action is null, the cast succeeds with a null _target, and the
            // first subscription fails with an exception instead.
            AllotPriceBillAction _target = ((AllotPriceBillAction)(this.Action));

            // The form's own Change event goes to doFormChange and its Closing event to
            // doFormClose. These are the only handlers attached to the form itself.
            this.Change += _target.doFormChange;
            this.Closing += _target.doFormClose;

            // Menu wiring starts here. Each line reads a field assigned above, so if a field were
            // still null this subscription would throw a NullReferenceException at load time, not
            // when the item is clicked.
            this.StockQtyInTime.Click += _target.doStockInTimeQty;

            this.ShowHeadDetail.Click += _target.doShowHeadDetail;

            this.ImportBill.Click += _target.doImportBill;

            this.PriceAdjust.Click += _target.doPriceAdjust;

            this.btnExplain.Click += _target.doBtnExplain;

            this.modifyBill.Click += _target.doModiBill;

            this.RedWord.Click += _target.doRedWord;

            this.btnBillLog.Click += _target.dobtnBillLog;

            this.btnUpFile.Click += _target.DoUpFile;

            this.btnPrintRecord.Click += _target.dobtnPrintRecord;

            this.btnImport.Click += _target.doImport;

            this.btnAddPrintCount.Click += _target.doAddPrintCount;

            this.btnBillCustom.Click += _target.doBillCustom;

            this.btnSendMessage.Click += _target.doSendMessage;

            // The lookup string uses this exact spelling, RefreashAccountQty. Changing only the
            // field name or only the control name would make them stop matching.
            this.RefreashAccountQty.Click += _target.DoRefreashAccountQty;

            // RefreshVirtualStock is the only menu item whose handler has the same name as the
            // field. That handler is a method on the action object, not on this form.
            this.RefreshVirtualStock.Click += _target.RefreshVirtualStock;

            this.DeleteIsQtyZero.Click += _target.DoDeleteIsQtyZero;

            // doDataChange is shared by six sources: BillDate, BillCode, Department,
            // warehouseoutday, StockInDeadline and Grid.Change. Any change to its signature or
            // behaviour affects all six at once.
            this.BillDate.Change += _target.doDataChange;

            this.BillCode.Change += _target.doDataChange;

            // Employee and Subsite each get a dedicated handler, doEtypeChange and doStypeChange,
            // instead of the shared doDataChange.
            this.Employee.Change += _target.doEtypeChange;

            this.Subsite.Change += _target.doStypeChange;

            this.Department.Change += _target.doDataChange;

            // StockOut and StockIn both run doKtypeChangeNew. The same method serves both stock
            // selectors, so it can only tell them apart from its arguments or from state it reads.
            this.StockOut.Change += _target.doKtypeChangeNew;

            this.StockIn.Change += _target.doKtypeChangeNew;

            // Currency gets CurrencyChange. ExchangeRate next to it has no handler in this method.
            this.Currency.Change += _target.CurrencyChange;

            // Explain and Comment are each wired twice, once to an EnterPress handler and once to
            // a Change handler. Each field gets its own pair (doExp… and doCom…), so the two
            // fields share nothing.
            this.Explain.EnterPress += _target.doExpEnterPress;

            this.Explain.Change += _target.doExpDataChange;

            this.Comment.EnterPress += _target.doComEnterPress;

            this.Comment.Change += _target.doComDataChange;

            // entryCode is wired only to EnterPress and has no Change handler. warehouseoutday and
            // StockInDeadline go back to the shared doDataChange.
            this.entryCode.EnterPress += _target.DoEntryCodeEnter;

            this.warehouseoutday.Change += _target.doDataChange;

            this.StockInDeadline.Change += _target.doDataChange;

            // From here the hotkeys are mapped to handlers by their local number. The key
            // combinations are not set in this method, so this is the only place that decides
            // which method a given hotkey runs.
            __hotkey1.Execute += _target.doSsFocus;

            // doPjtm is attached to two hotkeys, __hotkey2 here and __hotkey6 below, so two
            // different keys run the same method.
            __hotkey2.Execute += _target.doPjtm;

            __hotkey3.Execute += _target.doGridFocus;

            // __hotkey4 runs doAuditBill. That is a different method from the DoChechBill and
            // DoChechBillProcess handlers wired to the auditBill and auditBillProcess buttons
            // further down.
            __hotkey4.Execute += _target.doAuditBill;

            __hotkey5.Execute += _target.doTmdh;

            __hotkey6.Execute += _target.doPjtm;

            __hotkey7.Execute += _target.doBdMl;

            __hotkey8.Execute += _target.doJgck;

            __hotkey9.Execute += _target.doXyed;

            __hotkey10.Execute += _target.doPjxq;

            __hotkey11.Execute += _target.doTmhd;

            __hotkey12.Execute += _target.doKcfb;

            __hotkey13.Execute += _target.doTmdy;

            __hotkey14.Execute += _target.doJjfx;

            __hotkey15.Execute += _target.doXnkcxj;

            __hotkey16.Execute += _target.doLsxsqk;

            __hotkey17.Execute += _target.doLsbj;

            __hotkey18.Execute += _target.doKlFocus;

            __hotkey19.Execute += _target.doSelPrice;

            __hotkey20.Execute += _target.doSelectGoodsNumber;

            // Seven grid events go to the action: cell rendering, the before-selection event, data
            // change, new record, cell edit start, row double click and selection change.
            this.Grid.CellRendering += _target.doCellRendering;

            // The two selection events get different handlers: SelectionBeforeChanged goes to
            // doSelectionBeforeChangedTwo and SelectionChanged goes to doLoadSerial.
            this.Grid.SelectionBeforeChanged += _target.doSelectionBeforeChangedTwo;

            this.Grid.Change += _target.doDataChange;

            this.Grid.NewRecord += _target.doNewRecord;

            this.Grid.CellBeginEdit += _target.doGridCellBeginEdit;

            // A row double click runs doDisplayRowSerial, and a selection change runs doLoadSerial
            // below. Both grid interactions therefore go to serial handlers.
            this.Grid.RowDoubleClick += _target.doDisplayRowSerial;

            this.Grid.SelectionChanged += _target.doLoadSerial;

            // xWSelectorColumn1 gets three handlers. Its display text comes from
            // doGetSNDisplayText, and both ShortcutPress and DoubleClick run doViewOutSerial, so
            // the shortcut path and the double-click path call one method.
            __卍Grid卍xWSelectorColumn1.GetDisplayText += _target.doGetSNDisplayText;

            __卍Grid卍xWSelectorColumn1.ShortcutPress += _target.doViewOutSerial;

            __卍Grid卍xWSelectorColumn1.DoubleClick += _target.doViewOutSerial;

            // Selector columns 2 to 7 each get only a Change handler. Columns 5 and 6 share
            // doPtypeChange, while columns 2, 3, 4 and 7 each have their own.
            __卍Grid卍xWSelectorColumn2.Change += _target.doGridStypeStockChange;

            __卍Grid卍xWSelectorColumn3.Change += _target.doGridInStockChange;

            __卍Grid卍xWSelectorColumn4.Change += _target.DoCargoInfoChange;

            __卍Grid卍xWSelectorColumn5.Change += _target.doPtypeChange;

            __卍Grid卍xWSelectorColumn6.Change += _target.doPtypeChange;

            __卍Grid卍xWSelectorColumn7.Change += _target.doItemChange;

            __卍Grid卍dateColumn1.Change += _target.doProduceDateInfoChange;

            __卍Grid卍dateColumn2.Change += _target.doValidDateChange;

            // The dynamic column's BeforeNotifyConfig is routed to the action's method named
            // SaleBillAction_BeforeNotifyConfig. The method belongs to the AllotPriceBillAction
            // object that _target refers to.
            __卍Grid卍xWDynamicColumn1.BeforeNotifyConfig += _target.SaleBillAction_BeforeNotifyConfig;

            // Double-clicking the text column runs selectUnit. It is the only handler on that
            // column.
            __卍Grid卍textColumn1.DoubleClick += _target.selectUnit;

            // Number columns 1 and 4 follow the same pattern: a DoubleClick to the shared
            // doQtyDblClick plus their own Change handler, doMQtyChange for column 1 and
            // doQtyChange for column 4.
            __卍Grid卍xWNumberColumn1.DoubleClick += _target.doQtyDblClick;

            __卍Grid卍xWNumberColumn1.Change += _target.doMQtyChange;

            // doNoCostDisplayText supplies the display text for number columns 2, 3 and 5. These
            // are the columns whose changes go to doMPriceChange, doTotalChange and doPriceChange.
            // Columns 1, 4, 6 and 7 get no display text handler here.
            __卍Grid卍xWNumberColumn2.GetDisplayText += _target.doNoCostDisplayText;

            __卍Grid卍xWNumberColumn2.Change += _target.doMPriceChange;

            __卍Grid卍xWNumberColumn3.GetDisplayText += _target.doNoCostDisplayText;

            __卍Grid卍xWNumberColumn3.Change += _target.doTotalChange;

            __卍Grid卍xWNumberColumn4.DoubleClick += _target.doQtyDblClick;

            __卍Grid卍xWNumberColumn4.Change += _target.doQtyChange;

            __卍Grid卍xWNumberColumn5.GetDisplayText += _target.doNoCostDisplayText;

            __卍Grid卍xWNumberColumn5.Change += _target.doPriceChange;

            // Columns 6 and 7 take only Change events, going to doUnitRateChange and doNQtyChange
            // respectively.
            __卍Grid卍xWNumberColumn6.Change += _target.doUnitRateChange;

            __卍Grid卍xWNumberColumn7.Change += _target.doNQtyChange;

            // Row deletion is handled by onRowDelete through the delete column's Click.
            __卍Grid卍rowDeleteColumn1.Click += _target.onRowDelete;

            // QueryPtype is the only query button wired before the audit buttons. btnQueryAtype is
            // wired last.
            this.QueryPtype.Click += _target.doMultQueryPtype;

            // The two audit buttons get separate methods: auditBill runs DoChechBill and
            // auditBillProcess runs DoChechBillProcess.
            this.auditBill.Click += _target.DoChechBill;

            this.auditBillProcess.Click += _target.DoChechBillProcess;

            // acReport gets its data through two callbacks on the action. GetMasterData goes to
            // doGetReportMasterData and InitDetailList goes to doInitReportDetailList.
            this.acReport.GetMasterData += _target.doGetReportMasterData;

            this.acReport.InitDetailList += _target.doInitReportDetailList;

            // __reportAction1 uses the same two callback events, but they go to
            // doGetSerialReportMasterData and doInitSerialReportDetailList.
            __reportAction1.GetMasterData += _target.doGetSerialReportMasterData;

            __reportAction1.InitDetailList += _target.doInitSerialReportDetailList;

            // Each load button has its own handler: doLoadAuditBill, doLoadAllotApplyBill and
            // doLoadDraft.
            this.LoadAuditBill.Click += _target.doLoadAuditBill;

            this.LoadAllotApplyBill.Click += _target.doLoadAllotApplyBill;

            this.LoadDraft.Click += _target.doLoadDraft;

            // VaildataDraft and VaildataSave both run doVaildata. The method can only tell which
            // button was pressed from its arguments or from state it reads.
            this.VaildataDraft.Click += _target.doVaildata;

            this.VaildataSave.Click += _target.doVaildata;

            // This is the last subscription. After it returns, every field and every handler of
            // this form is in place.
            this.btnQueryAtype.Click += _target.doQueryAuditAtype;
        }

        /// <summary>
        /// A public parameterless constructor with an empty body. Only the base Form constructor
        /// runs here, and every control field stays null until InitializeAction fills it.
        /// </summary>
        public AllotPriceBillForm() { }
    }
}

#pragma warning restore 1591
