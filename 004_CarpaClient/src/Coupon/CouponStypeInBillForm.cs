/*
 * Fetches every control of this form by its string key, keeps most of them in internal fields, and
 * routes events to a CouponStypeInBillAction taken from this.Action. The header editors, the Grid
 * and seven of its columns, two report actions and five buttons each subscribe to an action
 * method. That gives the action form load, header edits, grid selection and cell edits, report
 * data requests and button clicks. Some handlers are shared by two sources, and the subscription
 * passes nothing beyond the sender to tell them apart. All lookups come before all subscriptions,
 * because each += dereferences a variable filled earlier.
 */
#pragma warning disable 1591

namespace CarpaClient.Coupon {
    
    
    /// <summary>
    /// CouponStypeInBillForm
    /// </summary>
    public partial class CouponStypeInBillForm : global::Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.Label lblTitle;
        
        /// <summary>
        /// BillNumberId, BillType, isini, hdnGridReadOnly and UserConfig are hidden fields with no
        /// handler attached in this method. They are internal, so other types in the same assembly
        /// can read or set them.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField BillNumberId;
        
        internal Galbenia.Windows.Controls.HiddenField BillType;
        
        internal Galbenia.Windows.Controls.HiddenField isini;
        
        internal Galbenia.Windows.Controls.HiddenField hdnGridReadOnly;
        
        internal Galbenia.Windows.Controls.HiddenField UserConfig;
        
        /// <summary>
        /// Maker, UpdateE, Checker and Tallyer are TextLabel fields with no event wired here. Only
        /// code that uses the field changes them.
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel Maker;
        
        internal Galbenia.Windows.Controls.TextLabel UpdateE;
        
        internal Galbenia.Windows.Controls.TextLabel Checker;
        
        internal Galbenia.Windows.Controls.TextLabel Tallyer;
        
        /// <summary>
        /// FlowPanelParent and FlowPanel are containers fetched as fields; no events are subscribed
        /// on either of them.
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel FlowPanelParent;
        
        internal Galbenia.Windows.Controls.FlowPanel FlowPanel;
        
        internal Galbenia.Windows.Controls.DateEdit BillDate;
        
        /// <summary>
        /// BillCode gets no handler in InitializeAction, unlike BillDate beside it, so editing it
        /// never calls the action through this wiring.
        /// </summary>
        internal Galbenia.Windows.Controls.TextEdit BillCode;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Department;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit StockIn;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit StockOut;
        
        /// <summary>
        /// Currency and ExchangeRate are fetched without any Change subscription, so altering them
        /// reaches no action method from here.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit Currency;
        
        internal Galbenia.Windows.Controls.NumberEdit ExchangeRate;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Explain;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Comment;
        
        /// <summary>
        /// Grid receives four grid-level subscriptions below, and its columns get their own,
        /// separate Change or GetDisplayText handlers.
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid Grid;
        
        /// <summary>
        /// CouponPanel and CouponPanelRun have no handlers in this class; they are reachable only
        /// through these fields.
        /// </summary>
        internal Galbenia.Windows.Controls.ExpandablePageControl CouponPanel;
        
        internal Galbenia.Windows.Controls.Run CouponPanelRun;
        
        internal Galbenia.Windows.Controls.HPanel AtypePanel;
        
        internal Galbenia.Windows.Controls.HiddenField MultAtype;
        
        internal Galbenia.Windows.Controls.Button MultAtypeSelect;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Atype;
        
        /// <summary>
        /// Of TotalInmoney, Preference and AfterPreference, only Preference has a Change handler,
        /// so editing the other two does not call the action through this wiring.
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit TotalInmoney;
        
        internal Galbenia.Windows.Controls.NumberEdit Preference;
        
        internal Galbenia.Windows.Controls.NumberEdit AfterPreference;
        
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        
        internal Galbenia.Windows.Controls.XWPrintButton SerialPrint;
        
        internal Galbenia.Windows.Controls.Button LoadAuditBill;
        
        internal Galbenia.Windows.Controls.Button btnQueryAtype;
        
        internal Galbenia.Windows.Controls.Button LoadDraft;
        
        internal Galbenia.Windows.Controls.Button VaildataDraft;
        
        internal Galbenia.Windows.Controls.Button VaildataSave;
        
        /// <summary>
        /// btnClose is a CloseButton with no Click subscription here.
        /// </summary>
        internal Galbenia.Windows.Controls.CloseButton btnClose;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.CodeDom.Compiler.GeneratedCodeAttribute("Carpa", "0.1.0.0")]
        protected override void InitializeAction() {
            this.lblTitle = this.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
            this.BillNumberId = this.GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
            this.BillType = this.GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
            this.isini = this.GetControl<Galbenia.Windows.Controls.HiddenField>("isini");
            this.hdnGridReadOnly = this.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnGridReadOnly");
            this.UserConfig = this.GetControl<Galbenia.Windows.Controls.HiddenField>("UserConfig");
            this.Maker = this.GetControl<Galbenia.Windows.Controls.TextLabel>("Maker");
            this.UpdateE = this.GetControl<Galbenia.Windows.Controls.TextLabel>("UpdateE");
            this.Checker = this.GetControl<Galbenia.Windows.Controls.TextLabel>("Checker");
            this.Tallyer = this.GetControl<Galbenia.Windows.Controls.TextLabel>("Tallyer");
            this.FlowPanelParent = this.GetControl<Galbenia.Windows.Controls.VPanel>("FlowPanelParent");
            this.FlowPanel = this.GetControl<Galbenia.Windows.Controls.FlowPanel>("FlowPanel");
            this.BillDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate");
            this.BillCode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
            this.Subsite = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
            this.Employee = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            this.Department = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Department");
            this.StockIn = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("StockIn");
            this.StockOut = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("StockOut");
            this.Currency = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Currency");
            this.ExchangeRate = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("ExchangeRate");
            this.Explain = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
            this.Comment = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
            this.Grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid");
            // The seven column lookups store into locals, passing keys that contain the 卍
            // character unchanged to GetControl. Once this method ends, the event subscriptions
            // below are the only references this class keeps to those columns.
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn_1 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn_2 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn_1 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn_2 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            Galbenia.Windows.Controls.DateColumn __卍Grid卍dateColumn = this.GetControl<Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn1");
            this.CouponPanel = this.GetControl<Galbenia.Windows.Controls.ExpandablePageControl>("CouponPanel");
            this.CouponPanelRun = this.GetControl<Galbenia.Windows.Controls.Run>("CouponPanelRun");
            this.AtypePanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("AtypePanel");
            this.MultAtype = this.GetControl<Galbenia.Windows.Controls.HiddenField>("MultAtype");
            this.MultAtypeSelect = this.GetControl<Galbenia.Windows.Controls.Button>("MultAtypeSelect");
            this.Atype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Atype");
            this.TotalInmoney = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("TotalInmoney");
            this.Preference = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("Preference");
            this.AfterPreference = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("AfterPreference");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            // Each print button is followed by its own ReportAction. __reportAction1 gets the
            // plain report handlers and __reportAction2 gets the coupon ones, so the two report
            // paths stay separate.
            Galbenia.Windows.Controls.ReportAction __reportAction = this.GetControl<Galbenia.Windows.Controls.ReportAction>("__reportAction1");
            this.SerialPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("SerialPrint");
            Galbenia.Windows.Controls.ReportAction __reportAction_1 = this.GetControl<Galbenia.Windows.Controls.ReportAction>("__reportAction2");
            this.LoadAuditBill = this.GetControl<Galbenia.Windows.Controls.Button>("LoadAuditBill");
            this.btnQueryAtype = this.GetControl<Galbenia.Windows.Controls.Button>("btnQueryAtype");
            this.LoadDraft = this.GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
            this.VaildataDraft = this.GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
            this.VaildataSave = this.GetControl<Galbenia.Windows.Controls.Button>("VaildataSave");
            this.btnClose = this.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
            // The cast requires this.Action to be a CouponStypeInBillAction; another type throws
            // InvalidCastException before any handler is attached.
            CouponStypeInBillAction __action = ((CouponStypeInBillAction)(this.Action));
            // doFormLoaded is bound to Loaded, so it runs when the form raises that event and not
            // during this method.
            this.Loaded += new System.EventHandler(__action.doFormLoaded);
            this.BillDate.Change += new System.EventHandler(__action.doBillDateChange);
            this.Subsite.Change += new System.EventHandler(__action.doStypeChange);
            this.Employee.Change += new System.EventHandler(__action.doEtypeChange);
            // StockIn and StockOut both feed doKtypeChange. That handler runs for either editor,
            // and only the sender shows which one changed.
            this.StockIn.Change += new System.EventHandler(__action.doKtypeChange);
            this.StockOut.Change += new System.EventHandler(__action.doKtypeChange);
            this.Explain.Change += new System.EventHandler(__action.doExpDataChange);
            // Explain and Comment each get two handlers, one for Change and one for EnterPress, so
            // pressing Enter and changing the value go to different methods.
            this.Explain.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(__action.doExpEnterPress);
            this.Comment.Change += new System.EventHandler(__action.doComDataChange);
            this.Comment.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(__action.doComEnterPress);
            this.Grid.SummaryChanged += new System.EventHandler(__action.doSummaryChanged);
            this.Grid.RowDoubleClick += new System.EventHandler(__action.doDisplayRowSerial);
            // DoLoadCoupon is tied to SelectionChanged rather than a click, so it runs every time
            // the grid selection moves.
            this.Grid.SelectionChanged += new System.EventHandler(__action.DoLoadCoupon);
            this.Grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(__action.doCellBeginEdit);
            // The first selector column only supplies display text through
            // DoGetCouponCodeDisplayText and has no Change handler. The second and third columns
            // both send Change to doCouponChange.
            __卍Grid卍xWSelectorColumn.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(__action.DoGetCouponCodeDisplayText);
            __卍Grid卍xWSelectorColumn_1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__action.doCouponChange);
            __卍Grid卍xWSelectorColumn_2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__action.doCouponChange);
            // Each number column has its own Change handler for quantity, cost price and cost
            // total. This wiring calls only the handler of the column that was edited.
            __卍Grid卍xWNumberColumn.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__action.doQtyChange);
            __卍Grid卍xWNumberColumn_1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__action.doCostPriceChange);
            __卍Grid卍xWNumberColumn_2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__action.doCostTotalChange);
            __卍Grid卍dateColumn.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__action.doInDateTimeChange);
            // MultAtypeSelect's Click and Atype's Change go to different methods, so picking
            // through the button and editing Atype directly follow separate paths in the action.
            this.MultAtypeSelect.Click += new System.EventHandler(__action.doMultAtypeSelect);
            this.Atype.Change += new System.EventHandler(__action.doAtypeChange);
            this.Preference.Change += new System.EventHandler(__action.doPreferenceChange);
            // The first report action gets both InitDetailList and GetMasterData. Subscribing them
            // in this order does not decide the order in which the report action raises them.
            __reportAction.InitDetailList += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(__action.doInitReportDetailList);
            __reportAction.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(__action.doGetReportMasterData);
            __reportAction_1.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(__action.doGetCouponReportMasterData);
            __reportAction_1.InitDetailList += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(__action.doInitCouponReportDetailList);
            this.LoadAuditBill.Click += new System.EventHandler(__action.doLoadAuditBill);
            this.btnQueryAtype.Click += new System.EventHandler(__action.doQueryAuditAtype);
            this.LoadDraft.Click += new System.EventHandler(__action.doLoadDraft);
            // VaildataDraft and VaildataSave both call doVaildata. The sender argument is the only
            // thing that tells that handler which button was pressed.
            this.VaildataDraft.Click += new System.EventHandler(__action.doVaildata);
            this.VaildataSave.Click += new System.EventHandler(__action.doVaildata);
        }
    }
}

#pragma warning restore 1591
