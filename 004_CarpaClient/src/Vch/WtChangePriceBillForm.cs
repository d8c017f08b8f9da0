/*
 * Binds a bill entry form with hidden settings fields, labels, a popup menu, header editors, an
 * FXGrid body, search controls and bill buttons. It routes most of their events to one
 * WtChangePriceBillAction. Several sources share a handler. BillDate, BillCode, Department and the
 * grid's own Change all reach doDataChange. QueryFilter's Enter and QueryPtype's click both reach
 * doMultQueryPtype, and both validate buttons reach doVaildata. The grid columns and the hotkey
 * are fetched as locals only for wiring. All lookups run before the action cast, and the cast runs
 * before any subscription.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using CarpaClient.Utils;
namespace CarpaClient.Vch
{
	public class WtChangePriceBillForm : Galbenia.Windows.Controls.Form
	{
        /// <summary>
        /// Sixteen hidden fields are fetched here; this method attaches no handler to any of them.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField BillType;
        internal Galbenia.Windows.Controls.HiddenField DefaultQty;
        internal Galbenia.Windows.Controls.HiddenField BillNumberId;
        internal Galbenia.Windows.Controls.HiddenField CheckIndex;
        internal Galbenia.Windows.Controls.HiddenField hdnGridReadOnly;
        internal Galbenia.Windows.Controls.HiddenField hdnMngSerial;
        internal Galbenia.Windows.Controls.HiddenField VipCardNo;
        internal Galbenia.Windows.Controls.HiddenField VipCardKl;
        internal Galbenia.Windows.Controls.HiddenField GridType;
        internal Galbenia.Windows.Controls.HiddenField PriceTrack;
        internal Galbenia.Windows.Controls.HiddenField DoubleUnit;
        internal Galbenia.Windows.Controls.HiddenField Costing;
        internal Galbenia.Windows.Controls.HiddenField IfMultiCode;
        internal Galbenia.Windows.Controls.HiddenField PrintOrder;
        internal Galbenia.Windows.Controls.HiddenField PrintDraft;
        internal Galbenia.Windows.Controls.HiddenField UserConfig;
        /// <summary>
        /// The four label fields are stored for display and get no handlers in this method.
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel Checke;
        internal Galbenia.Windows.Controls.TextLabel UpdateE;
        internal Galbenia.Windows.Controls.TextLabel Checker;
        internal Galbenia.Windows.Controls.Label VipCardNote;
        /// <summary>
        /// BillAssistant and pmDropDown are only stored. Each of the ten menu items that follow
        /// gets its own Click handler further down.
        /// </summary>
        internal Galbenia.Windows.Controls.XWMenuButton BillAssistant;
        internal Galbenia.Windows.Controls.PopupMenu pmDropDown;
        internal Galbenia.Windows.Controls.MenuItem ShowHeadDetail;
        internal Galbenia.Windows.Controls.MenuItem modifyBill;
        internal Galbenia.Windows.Controls.MenuItem RedWord;
        internal Galbenia.Windows.Controls.MenuItem btnBillLog;
        internal Galbenia.Windows.Controls.MenuItem btnUpFile;
        internal Galbenia.Windows.Controls.MenuItem btnPrintRecord;
        internal Galbenia.Windows.Controls.MenuItem btnAddPrintCount;
        internal Galbenia.Windows.Controls.MenuItem btnBillCustom;
        internal Galbenia.Windows.Controls.MenuItem btnSendMessage;
        internal Galbenia.Windows.Controls.MenuItem DeleteIsQtyZero;
        /// <summary>
        /// The layout panels FlowPanelParent, FlowPanel, pnlList and customPanel are stored without
        /// handlers.
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel FlowPanelParent;
        internal Galbenia.Windows.Controls.FlowPanel FlowPanel;
        internal Galbenia.Windows.Controls.DateEdit BillDate;
        internal Galbenia.Windows.Controls.TextEdit BillCode;
        internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;
        internal Galbenia.Windows.Controls.XWSelectorEdit Btype;
        internal Galbenia.Windows.Controls.XWSelectorEdit Denominated;
        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
        internal Galbenia.Windows.Controls.XWSelectorEdit Department;
        /// <summary>
        /// Currency is a DropDownEdit and ExchangeRate a NumberEdit, unlike the selector edits
        /// around them. Their Change events go to CurrencyChange and RateChange.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit Currency;
        internal Galbenia.Windows.Controls.NumberEdit ExchangeRate;
        internal Galbenia.Windows.Controls.TextEdit entryCode;
        internal Galbenia.Windows.Controls.XWSelectorEdit Explain;
        internal Galbenia.Windows.Controls.XWSelectorEdit Comment;
        internal Galbenia.Windows.Controls.VPanel pnlList;
        internal Galbenia.Windows.Controls.VPanel customPanel;
        /// <summary>
        /// The grid's columns are not fields. They are fetched below as locals, using lookup
        /// strings that contain the grid's name.
        /// </summary>
        internal CarpaClient.Controls.FXGrid Grid;
        /// <summary>
        /// UserCodeOrFullName is a drop-down stored without a handler in this method.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit UserCodeOrFullName;
        internal Galbenia.Windows.Controls.TextEdit QueryFilter;
        internal Galbenia.Windows.Controls.Button QueryPtype;
        internal Galbenia.Windows.Controls.Button auditBill;
        internal Galbenia.Windows.Controls.Button auditBillProcess;
        /// <summary>
        /// btnPrint and btnClose are fetched but get no handler in this method.
        /// </summary>
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        /// <summary>
        /// acReport is a ReportAction looked up like the other controls. Its GetMasterData event is
        /// routed to doGetReportMasterData below.
        /// </summary>
        internal Galbenia.Windows.Controls.ReportAction acReport;
        internal Galbenia.Windows.Controls.Button LoadAuditBill;
        internal Galbenia.Windows.Controls.Button LoadDraft;
        internal Galbenia.Windows.Controls.Button VaildataDraft;
        internal Galbenia.Windows.Controls.Button VaildataSave;
        internal Galbenia.Windows.Controls.CloseButton btnClose;

		protected override void InitializeAction()
        {
           this.BillType = this.GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
           this.DefaultQty = this.GetControl<Galbenia.Windows.Controls.HiddenField>("DefaultQty");
           this.BillNumberId = this.GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
           this.CheckIndex = this.GetControl<Galbenia.Windows.Controls.HiddenField>("CheckIndex");
           this.hdnGridReadOnly = this.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnGridReadOnly");
           this.hdnMngSerial = this.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnMngSerial");
           this.VipCardNo = this.GetControl<Galbenia.Windows.Controls.HiddenField>("VipCardNo");
           this.VipCardKl = this.GetControl<Galbenia.Windows.Controls.HiddenField>("VipCardKl");
           this.GridType = this.GetControl<Galbenia.Windows.Controls.HiddenField>("GridType");
           this.PriceTrack = this.GetControl<Galbenia.Windows.Controls.HiddenField>("PriceTrack");
           this.DoubleUnit = this.GetControl<Galbenia.Windows.Controls.HiddenField>("DoubleUnit");
           this.Costing = this.GetControl<Galbenia.Windows.Controls.HiddenField>("Costing");
           this.IfMultiCode = this.GetControl<Galbenia.Windows.Controls.HiddenField>("IfMultiCode");
           this.PrintOrder = this.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintOrder");
           this.PrintDraft = this.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintDraft");
           this.UserConfig = this.GetControl<Galbenia.Windows.Controls.HiddenField>("UserConfig");
           // The hotkey is a local because it is needed only to attach doGridFocus.
           Galbenia.Windows.Controls.Hotkey hotkey1 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
           this.Checke = this.GetControl<Galbenia.Windows.Controls.TextLabel>("Checke");
           this.UpdateE = this.GetControl<Galbenia.Windows.Controls.TextLabel>("UpdateE");
           this.Checker = this.GetControl<Galbenia.Windows.Controls.TextLabel>("Checker");
           this.VipCardNote = this.GetControl<Galbenia.Windows.Controls.Label>("VipCardNote");
           this.BillAssistant = this.GetControl<Galbenia.Windows.Controls.XWMenuButton>("BillAssistant");
           this.pmDropDown = this.GetControl<Galbenia.Windows.Controls.PopupMenu>("pmDropDown");
           this.ShowHeadDetail = this.GetControl<Galbenia.Windows.Controls.MenuItem>("ShowHeadDetail");
           this.modifyBill = this.GetControl<Galbenia.Windows.Controls.MenuItem>("modifyBill");
           this.RedWord = this.GetControl<Galbenia.Windows.Controls.MenuItem>("RedWord");
           this.btnBillLog = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillLog");
           this.btnUpFile = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnUpFile");
           this.btnPrintRecord = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnPrintRecord");
           this.btnAddPrintCount = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnAddPrintCount");
           this.btnBillCustom = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillCustom");
           this.btnSendMessage = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnSendMessage");
           this.DeleteIsQtyZero = this.GetControl<Galbenia.Windows.Controls.MenuItem>("DeleteIsQtyZero");
           this.FlowPanelParent = this.GetControl<Galbenia.Windows.Controls.VPanel>("FlowPanelParent");
           this.FlowPanel = this.GetControl<Galbenia.Windows.Controls.FlowPanel>("FlowPanel");
           this.BillDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate");
           this.BillCode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
           this.Subsite = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
           this.Btype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Btype");
           this.Denominated = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Denominated");
           this.Employee = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
           this.Department = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Department");
           this.Currency = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Currency");
           this.ExchangeRate = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("ExchangeRate");
           this.entryCode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("entryCode");
           this.Explain = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
           this.Comment = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
           this.pnlList = this.GetControl<Galbenia.Windows.Controls.VPanel>("pnlList");
           this.customPanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("customPanel");
           this.Grid = this.GetControl<CarpaClient.Controls.FXGrid>("Grid");
           // Each column lookup string contains the grid's name, Grid, followed by the column's
           // own name, so these strings depend on that grid name.
           Galbenia.Windows.Controls.TextColumn textColumn1 = this.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍Grid卍textColumn1");
           // numberColumn1 through numberColumn7 map in order to xWNumberColumn1 through
           // xWNumberColumn7. Each gets a Change handler below, and numberColumn1 also gets a
           // DoubleClick handler.
           Galbenia.Windows.Controls.XWNumberColumn numberColumn1 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
           Galbenia.Windows.Controls.XWNumberColumn numberColumn2 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
           Galbenia.Windows.Controls.XWNumberColumn numberColumn3 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn3");
           Galbenia.Windows.Controls.XWNumberColumn numberColumn4 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn4");
           Galbenia.Windows.Controls.XWNumberColumn numberColumn5 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn5");
           Galbenia.Windows.Controls.XWNumberColumn numberColumn6 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn6");
           Galbenia.Windows.Controls.XWNumberColumn numberColumn7 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn7");
           Galbenia.Windows.Controls.XWDynamicColumn dynamicColumn1 = this.GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
           this.UserCodeOrFullName = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("UserCodeOrFullName");
           this.QueryFilter = this.GetControl<Galbenia.Windows.Controls.TextEdit>("QueryFilter");
           this.QueryPtype = this.GetControl<Galbenia.Windows.Controls.Button>("QueryPtype");
           this.auditBill = this.GetControl<Galbenia.Windows.Controls.Button>("auditBill");
           this.auditBillProcess = this.GetControl<Galbenia.Windows.Controls.Button>("auditBillProcess");
           this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
           this.acReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("acReport");
           this.LoadAuditBill = this.GetControl<Galbenia.Windows.Controls.Button>("LoadAuditBill");
           this.LoadDraft = this.GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
           this.VaildataDraft = this.GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
           this.VaildataSave = this.GetControl<Galbenia.Windows.Controls.Button>("VaildataSave");
           this.btnClose = this.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
           // Every lookup above runs before this cast. If Action is not a WtChangePriceBillAction,
           // the cast throws and none of the subscriptions below is attached.
           WtChangePriceBillAction action = (WtChangePriceBillAction)Action;
            //窗体事件
            this.Change += new EventHandler(action.doFormChange);
            // Closing passes CancelEventArgs, so doFormClose receives a Cancel flag that it can
            // set.
            this.Closing += new EventHandler<System.ComponentModel.CancelEventArgs>(action.doFormClose);
            //行热键事件
            hotkey1.Execute += new EventHandler(action.doGridFocus);
            //菜单点击事件
            this.ShowHeadDetail.Click += new EventHandler(action.doShowHeadDetail);
            // From ShowHeadDetail through DeleteIsQtyZero, each menu item's click goes to a
            // different action method, and no two items share a handler.
            this.modifyBill.Click += new EventHandler(action.doModiBill);
            this.RedWord.Click += new EventHandler(action.doRedWord);
            this.btnBillLog.Click += new EventHandler(action.dobtnBillLog);
            this.btnUpFile.Click += new EventHandler(action.DoUpFile);
            this.btnPrintRecord.Click += new EventHandler(action.dobtnPrintRecord);
            this.btnAddPrintCount.Click += new EventHandler(action.doAddPrintCount);
            this.btnBillCustom.Click += new EventHandler(action.doBillCustom);
            this.btnSendMessage.Click += new EventHandler(action.doSendMessage);
            this.DeleteIsQtyZero.Click += new EventHandler(action.DoDeleteIsQtyZero);
            //表头事件
            this.BillDate.Change += new EventHandler(action.doDataChange);
            // BillDate and BillCode share doDataChange with Department and the grid's Change. That
            // handler can tell which control changed only through its sender argument.
            this.BillCode.Change += new EventHandler(action.doDataChange);
            //往来单位变化事件
            this.Subsite.Change += new EventHandler(action.doStypeChange);
            // Subsite, Btype and Employee each have a dedicated change handler. Department below
            // uses the shared doDataChange instead.
            this.Btype.Change += new EventHandler(action.doBtypeChange);
            this.Employee.Change += new EventHandler(action.doEtypeChange);
            this.Department.Change += new EventHandler(action.doDataChange);
            this.Currency.Change += new EventHandler(action.CurrencyChange);
            this.ExchangeRate.Change += new EventHandler(action.RateChange);
            // entryCode reacts only to Enter, not to Change, so typing alone triggers nothing
            // until Enter is pressed.
            this.entryCode.EnterPress += new EventHandler<EnterPressEventArgs>(action.DoEntryCodeEnter);
            // Explain and Comment each get both a Change and an Enter handler, with separate
            // methods for each control.
            this.Explain.Change += new EventHandler(action.doExpDataChange);
            this.Explain.EnterPress += new EventHandler<EnterPressEventArgs>(action.doExpEnterPress);
            this.Comment.Change += new EventHandler(action.doComDataChange);
            this.Comment.EnterPress += new EventHandler<EnterPressEventArgs>(action.doComEnterPress);
            
            //表体事件
            this.Grid.NewRecord += new EventHandler<DataGridNewRecordEventArgs>(action.doNewRecord);
            // NewRecord and CellBeginEdit use typed argument classes, while RowDoubleClick,
            // SelectionBeforeChanged and the grid's Change use plain EventArgs.
            this.Grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
            this.Grid.RowDoubleClick += new EventHandler(action.doDisplayRowSerial);
            // Wired as a plain EventHandler, so doSelectionBeforeChanged gets no cancel flag from
            // its arguments.
            this.Grid.SelectionBeforeChanged += new EventHandler(action.doSelectionBeforeChanged);
            // The body's Change also goes to doDataChange, so header edits and grid edits enter
            // through the same method.
            this.Grid.Change += new EventHandler(action.doDataChange);
            //计量单位
            textColumn1.DoubleClick += new EventHandler(action.selectUnit);
            // Column DoubleClick handlers take plain EventArgs, while the column Change handlers
            // below take ColumnChangeEventArgs.
            numberColumn1.DoubleClick += new EventHandler(action.doQtyDblClick);
            //数量
            numberColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.doMQtyChange);
            //零售价
            numberColumn2.Change += new EventHandler<ColumnChangeEventArgs>(action.doCurmSalePriceChange);
            // No two numeric columns share a Change handler, so a change in one column reaches
            // only its own method directly.
            numberColumn3.Change += new EventHandler<ColumnChangeEventArgs>(action.doNSaleTotalChange);
            //数量
            numberColumn4.Change += new EventHandler<ColumnChangeEventArgs>(action.doQtyChange);
            //零售价
            numberColumn5.Change += new EventHandler<ColumnChangeEventArgs>(action.doNSalePriceChange);
            //折算率
            numberColumn6.Change += new EventHandler<ColumnChangeEventArgs>(action.doUnitRateChange);
            //计量数量
            numberColumn7.Change += new EventHandler<ColumnChangeEventArgs>(action.doNQtyChange);
            // BeforeNotifyConfig uses the NotifyConfigEventHandler delegate, so
            // SaleBillAction_BeforeNotifyConfig must match that delegate's signature rather than
            // EventHandler's.
            dynamicColumn1.BeforeNotifyConfig += new NotifyConfigEventHandler(action.SaleBillAction_BeforeNotifyConfig);
            //查商品
            this.QueryFilter.EnterPress += new EventHandler<EnterPressEventArgs>(action.doMultQueryPtype);
            // QueryFilter's Enter and this click both call doMultQueryPtype. The method's
            // parameter must therefore accept both EnterPressEventArgs and plain EventArgs, for
            // example by taking EventArgs.
            this.QueryPtype.Click += new EventHandler(action.doMultQueryPtype);
            //单据审核撤销
            this.auditBill.Click += new EventHandler(action.DoChechBill);
            // The two audit buttons call separate methods, DoChechBill and DoChechBillProcess.
            this.auditBillProcess.Click += new EventHandler(action.DoChechBillProcess);
            //打印
            this.acReport.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
            //审批单据，草稿单据
            this.LoadAuditBill.Click += new EventHandler(action.doLoadAuditBill);
            this.LoadDraft.Click += new EventHandler(action.doLoadDraft);
            // VaildataDraft and VaildataSave both call doVaildata, so that handler tells the draft
            // path from the save path only by its sender argument.
            this.VaildataDraft.Click += new EventHandler(action.doVaildata);
            this.VaildataSave.Click += new EventHandler(action.doVaildata);
        }
	}
}
