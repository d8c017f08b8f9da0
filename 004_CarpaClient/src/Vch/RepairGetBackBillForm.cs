/*
 * Connects a large form's controls to RepairGetBackBillAction, which holds every behaviour.
 * InitializeAction looks up each control by its string key and keeps most of them in fields. It
 * then attaches form, header, menu, grid, column, hotkey and report events to methods of that
 * action, so each handler's signature must fit the delegate of the event it is attached to. The
 * hotkeys, grid columns and second report action are held only in locals, so nothing outside
 * InitializeAction reaches them through this class. Many handlers are shared across several
 * controls, so editing one handler changes the reaction of every source routed to it.
 */
using System;
using SelneFen.Vch;
using Galbenia.Windows.Controls;
using system = System;  
using System.Windows;
using CarpaClient.Utils;
namespace CarpaClient.Vch
{
    /// <summary>
    /// Each field is assigned only in InitializeAction, so each one stays null until that method
    /// has run.
    /// </summary>
    public class RepairGetBackBillForm : Form
    {
        internal Galbenia.Windows.Controls.Label lblTitle;
        /// <summary>
        /// These hidden fields are looked up and stored but get no event handler in this class.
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
        internal Galbenia.Windows.Controls.HiddenField ifyearbill;
        internal Galbenia.Windows.Controls.HiddenField MultAtype;
        internal Galbenia.Windows.Controls.HiddenField isini;
        /// <summary>
        /// Like the hidden fields, these text labels are only stored and get no subscription here.
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel VipCardNote;
        internal Galbenia.Windows.Controls.TextLabel Checke;
        internal Galbenia.Windows.Controls.TextLabel Checker;
        internal Galbenia.Windows.Controls.TextLabel Tallyer;
        internal Galbenia.Windows.Controls.Button VipInput;
        internal Galbenia.Windows.Controls.XWMenuButton BillAssistant;
        /// <summary>
        /// The popup menu and the BillAssistant menu button get no handler themselves. Only the
        /// menu items declared after them are wired to Click handlers.
        /// </summary>
        internal Galbenia.Windows.Controls.PopupMenu pmDropDown;
        internal Galbenia.Windows.Controls.MenuItem ShowBalance;
        internal Galbenia.Windows.Controls.MenuItem OutPtypeDetail;
        internal Galbenia.Windows.Controls.MenuItem ShowHeadDetail;
        internal Galbenia.Windows.Controls.MenuItem modifyBill;
        internal Galbenia.Windows.Controls.MenuItem RedWord;
        internal Galbenia.Windows.Controls.MenuItem btnBillLog;
        internal Galbenia.Windows.Controls.MenuItem btnUpFile;
        internal Galbenia.Windows.Controls.MenuItem btnPrintRecord;
        internal Galbenia.Windows.Controls.MenuItem btnAddPrintCount;
        internal Galbenia.Windows.Controls.MenuItem btnBillCustom;
        internal Galbenia.Windows.Controls.MenuItem btnSendMessage;
        /// <summary>
        /// FlowPanelParent and FlowPanel are layout containers that are stored without any event
        /// subscription.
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
        internal Galbenia.Windows.Controls.XWSelectorEdit Stock;
        internal Galbenia.Windows.Controls.DropDownEdit Currency;
        internal Galbenia.Windows.Controls.TextEdit ExchangeRate;
        internal Galbenia.Windows.Controls.DateLimitEdit AlertDay;
        /// <summary>
        /// CompleteTotal gets no handler, while NCompleteTotal is wired to doNCompleteTotalChange.
        /// ChargeOffTotal and NChargeOffTotal follow the same split: only the N-prefixed field of
        /// each pair reaches the action.
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit CompleteTotal;
        internal Galbenia.Windows.Controls.NumberEdit NCompleteTotal;
        internal Galbenia.Windows.Controls.TextEdit LinkMan;
        internal Galbenia.Windows.Controls.TextEdit LinkTel;
        internal Galbenia.Windows.Controls.TextEdit LinkAddr;
        internal Galbenia.Windows.Controls.XWSelectorEdit Explain;
        internal Galbenia.Windows.Controls.XWSelectorEdit Comment;
        internal Galbenia.Windows.Controls.XWSelectorEdit Atypeid1CanSelect;
        internal Galbenia.Windows.Controls.NumberEdit ChargeOffTotal;
        internal Galbenia.Windows.Controls.NumberEdit NChargeOffTotal;
        /// <summary>
        /// pnlList and customPanel are stored only; no event of either panel is subscribed.
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel pnlList;
        internal Galbenia.Windows.Controls.VPanel customPanel;
        /// <summary>
        /// The grid's type comes from CarpaClient.Controls rather than from Galbenia, so GetControl
        /// is asked for that type. Its row and selection events are subscribed on this instance
        /// further down.
        /// </summary>
        internal CarpaClient.Controls.FXGrid Grid;
        internal Galbenia.Windows.Controls.ExpandablePageControl SerialPanel;
        internal Galbenia.Windows.Controls.Run SerialPanelRun;
        internal Galbenia.Windows.Controls.CheckBox SetVisible;
        internal Galbenia.Windows.Controls.Button MultAtypeSelect;
        internal Galbenia.Windows.Controls.XWSelectorEdit Atype;
        internal Galbenia.Windows.Controls.NumberEdit Preference;
        internal Galbenia.Windows.Controls.NumberEdit TotalInmoney;
        internal Galbenia.Windows.Controls.Button auditBill;
        internal Galbenia.Windows.Controls.Button auditBillProcess;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        /// <summary>
        /// acReport is the only report action kept in a field. The second report action is fetched
        /// as a local, __reportAction1, and is wired only inside InitializeAction.
        /// </summary>
        internal Galbenia.Windows.Controls.ReportAction acReport;
        internal Galbenia.Windows.Controls.XWPrintButton SerialPrint;
        /// <summary>
        /// SerialPrint, SerialPrintNum and btnPrint are stored, but none of them gets an event
        /// handler in this class.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit SerialPrintNum;
        internal Galbenia.Windows.Controls.Button LoadAuditBill;
        internal Galbenia.Windows.Controls.Button LoadReceive;
        internal Galbenia.Windows.Controls.Button LoadDraft;
        internal Galbenia.Windows.Controls.Button Import;
        internal Galbenia.Windows.Controls.Button VaildataDraft;
        internal Galbenia.Windows.Controls.Button VaildataSave;
        internal Galbenia.Windows.Controls.Button btnQueryAtype;
        /// <summary>
        /// btnClose is stored but gets no handler here. The form's own Closing event is subscribed
        /// separately below.
        /// </summary>
        internal Galbenia.Windows.Controls.CloseButton btnClose;

        #region InitializeAction

        /// <summary>
        /// DebuggerNonUserCode marks this method as non-user code, so a debugger with Just My Code
        /// enabled steps over it. The method runs in three phases: look up controls, cast Action,
        /// then subscribe. Each subscription reads a field or local filled in the first phase, so
        /// moving a lookup below its subscription would dereference a still-null field. Each call
        /// adds every subscription again, so running the method twice would make each handler fire
        /// twice per event.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            // The string key passed to GetControl is what ties a field to a control. Renaming a
            // field does not affect the lookup, but the key and the generic type argument must
            // both fit the control being resolved.
            this.lblTitle = base.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
            this.BillType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
            this.DefaultQty = base.GetControl<Galbenia.Windows.Controls.HiddenField>("DefaultQty");
            this.BillNumberId = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
            this.CheckIndex = base.GetControl<Galbenia.Windows.Controls.HiddenField>("CheckIndex");
            this.hdnGridReadOnly = base.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnGridReadOnly");
            this.hdnMngSerial = base.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnMngSerial");
            this.VipCardNo = base.GetControl<Galbenia.Windows.Controls.HiddenField>("VipCardNo");
            this.VipCardKl = base.GetControl<Galbenia.Windows.Controls.HiddenField>("VipCardKl");
            this.GridType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("GridType");
            this.PriceTrack = base.GetControl<Galbenia.Windows.Controls.HiddenField>("PriceTrack");
            this.DoubleUnit = base.GetControl<Galbenia.Windows.Controls.HiddenField>("DoubleUnit");
            this.Costing = base.GetControl<Galbenia.Windows.Controls.HiddenField>("Costing");
            this.IfMultiCode = base.GetControl<Galbenia.Windows.Controls.HiddenField>("IfMultiCode");
            this.PrintOrder = base.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintOrder");
            this.PrintDraft = base.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintDraft");
            this.UserConfig = base.GetControl<Galbenia.Windows.Controls.HiddenField>("UserConfig");
            this.ifyearbill = base.GetControl<Galbenia.Windows.Controls.HiddenField>("ifyearbill");
            this.MultAtype = base.GetControl<Galbenia.Windows.Controls.HiddenField>("MultAtype");
            this.isini = base.GetControl<Galbenia.Windows.Controls.HiddenField>("isini");
            this.VipCardNote = base.GetControl<Galbenia.Windows.Controls.TextLabel>("VipCardNote");
            this.Checke = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Checke");
            this.Checker = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Checker");
            this.Tallyer = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Tallyer");
            this.VipInput = base.GetControl<Galbenia.Windows.Controls.Button>("VipInput");
            this.BillAssistant = base.GetControl<Galbenia.Windows.Controls.XWMenuButton>("BillAssistant");
            // The popup menu is fetched before its items, but nothing here depends on that order;
            // each item is looked up independently by its own key.
            this.pmDropDown = base.GetControl<Galbenia.Windows.Controls.PopupMenu>("pmDropDown");
            this.ShowBalance = base.GetControl<Galbenia.Windows.Controls.MenuItem>("ShowBalance");
            this.OutPtypeDetail = base.GetControl<Galbenia.Windows.Controls.MenuItem>("OutPtypeDetail");
            this.ShowHeadDetail = base.GetControl<Galbenia.Windows.Controls.MenuItem>("ShowHeadDetail");
            this.modifyBill = base.GetControl<Galbenia.Windows.Controls.MenuItem>("modifyBill");
            this.RedWord = base.GetControl<Galbenia.Windows.Controls.MenuItem>("RedWord");
            this.btnBillLog = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillLog");
            this.btnUpFile = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnUpFile");
            this.btnPrintRecord = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnPrintRecord");
            this.btnAddPrintCount = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnAddPrintCount");
            this.btnBillCustom = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillCustom");
            this.btnSendMessage = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnSendMessage");
            this.FlowPanelParent = base.GetControl<Galbenia.Windows.Controls.VPanel>("FlowPanelParent");
            this.FlowPanel = base.GetControl<Galbenia.Windows.Controls.FlowPanel>("FlowPanel");
            // These header editors are the main sources of the change events wired below. Some
            // share doDataChange and others have dedicated handlers.
            this.BillDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate");
            this.BillCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
            this.Subsite = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
            this.Btype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Btype");
            this.Denominated = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Denominated");
            this.Employee = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            this.Department = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Department");
            this.Stock = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Stock");
            this.Currency = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Currency");
            this.ExchangeRate = base.GetControl<Galbenia.Windows.Controls.TextEdit>("ExchangeRate");
            this.AlertDay = base.GetControl<Galbenia.Windows.Controls.DateLimitEdit>("AlertDay");
            this.CompleteTotal = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("CompleteTotal");
            this.NCompleteTotal = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("NCompleteTotal");
            this.LinkMan = base.GetControl<Galbenia.Windows.Controls.TextEdit>("LinkMan");
            this.LinkTel = base.GetControl<Galbenia.Windows.Controls.TextEdit>("LinkTel");
            this.LinkAddr = base.GetControl<Galbenia.Windows.Controls.TextEdit>("LinkAddr");
            this.Explain = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
            this.Comment = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
            this.Atypeid1CanSelect = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Atypeid1CanSelect");
            this.ChargeOffTotal = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("ChargeOffTotal");
            this.NChargeOffTotal = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("NChargeOffTotal");
            this.pnlList = base.GetControl<Galbenia.Windows.Controls.VPanel>("pnlList");
            this.customPanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("customPanel");
            // The three hotkeys live only in locals and exist just for the subscriptions near the
            // end of the method.
            Galbenia.Windows.Controls.Hotkey __hotkey1 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
            Galbenia.Windows.Controls.Hotkey __hotkey2 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey2");
            Galbenia.Windows.Controls.Hotkey __hotkey3 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey3");
            this.Grid = base.GetControl<CarpaClient.Controls.FXGrid>("Grid");
            // The grid columns are fetched with keys that lack the sl part of the local names. For
            // example, the local __sl卍Grid卍xWSelectorColumn1 is filled using the key
            // __卍Grid卍xWSelectorColumn1. Only the key string matters for the lookup, so these
            // locals can be renamed freely.
            Galbenia.Windows.Controls.XWSelectorColumn __sl卍Grid卍xWSelectorColumn1 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            Galbenia.Windows.Controls.XWSelectorColumn __sl卍Grid卍xWSelectorColumn2 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
            Galbenia.Windows.Controls.XWSelectorColumn __sl卍Grid卍xWSelectorColumn3 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
            Galbenia.Windows.Controls.XWNumberColumn __sl卍Grid卍xWNumberColumn1 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn __sl卍Grid卍xWNumberColumn2 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            Galbenia.Windows.Controls.XWNumberColumn __sl卍Grid卍xWNumberColumn3 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            Galbenia.Windows.Controls.XWNumberColumn __sl卍Grid卍xWNumberColumn4 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn4");
            Galbenia.Windows.Controls.XWDynamicColumn __sl卍Grid卍xWDynamicColumn1 = base.GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
            // SerialPanel, SerialPanelRun and the Preference-adjacent controls are stored here. Of
            // this group, only SetVisible, MultAtypeSelect, Atype, Preference and TotalInmoney get
            // handlers later.
            this.SerialPanel = base.GetControl<Galbenia.Windows.Controls.ExpandablePageControl>("SerialPanel");
            this.SerialPanelRun = base.GetControl<Galbenia.Windows.Controls.Run>("SerialPanelRun");
            this.SetVisible = base.GetControl<Galbenia.Windows.Controls.CheckBox>("SetVisible");
            this.MultAtypeSelect = base.GetControl<Galbenia.Windows.Controls.Button>("MultAtypeSelect");
            this.Atype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Atype");
            this.Preference = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("Preference");
            this.TotalInmoney = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("TotalInmoney");
            this.auditBill = base.GetControl<Galbenia.Windows.Controls.Button>("auditBill");
            this.auditBillProcess = base.GetControl<Galbenia.Windows.Controls.Button>("auditBillProcess");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.acReport = base.GetControl<Galbenia.Windows.Controls.ReportAction>("acReport");
            this.SerialPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("SerialPrint");
            // __reportAction1 is fetched between SerialPrint and SerialPrintNum and kept only as a
            // local. It gets its own master-data and detail-list handlers, separate from
            // acReport's.
            Galbenia.Windows.Controls.ReportAction __reportAction1 = base.GetControl<Galbenia.Windows.Controls.ReportAction>("__reportAction1");
            this.SerialPrintNum = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("SerialPrintNum");
            // These load, import and validation buttons each get a Click handler at the end of the
            // method. The two validation buttons share one handler.
            this.LoadAuditBill = base.GetControl<Galbenia.Windows.Controls.Button>("LoadAuditBill");
            this.LoadReceive = base.GetControl<Galbenia.Windows.Controls.Button>("LoadReceive");
            this.LoadDraft = base.GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
            this.Import = base.GetControl<Galbenia.Windows.Controls.Button>("Import");
            this.VaildataDraft = base.GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
            this.VaildataSave = base.GetControl<Galbenia.Windows.Controls.Button>("VaildataSave");
            this.btnQueryAtype = base.GetControl<Galbenia.Windows.Controls.Button>("btnQueryAtype");
            this.btnClose = base.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
            // The explicit cast throws InvalidCastException if the form's Action is of another
            // type. Every handler below is an instance method on this one action object, so all of
            // them share whatever state it keeps.
            RepairGetBackBillAction action = ((RepairGetBackBillAction)(this.Action));
            // Change, Closing and Loaded are subscribed on the form itself rather than on a
            // control. doFormChange is distinct from the doDataChange handler used by many
            // controls.
            this.Change += new System.EventHandler(action.doFormChange);
            // Closing passes CancelEventArgs, whose Cancel flag is the standard way for
            // doFormClose to veto the close.
            this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doFormClose);
            this.Loaded += new System.EventHandler(action.doReceiveQueryLoad);
            // doVipCardInput is reached two ways, this button and __hotkey3, so a change to that
            // method affects both.
            this.VipInput.Click += new System.EventHandler(action.doVipCardInput);
            // Each of the eleven menu items gets its own Click handler, and no two items share
            // one.
            this.ShowBalance.Click += new System.EventHandler(action.doShowBalance);
            this.OutPtypeDetail.Click += new System.EventHandler(action.doShowOutPtypeDetail);
            this.ShowHeadDetail.Click += new System.EventHandler(action.doShowHeadDetail);
            this.modifyBill.Click += new System.EventHandler(action.doModiBill);
            this.RedWord.Click += new System.EventHandler(action.doRedWord);
            this.btnBillLog.Click += new System.EventHandler(action.dobtnBillLog);
            this.btnUpFile.Click += new System.EventHandler(action.DoUpFile);
            this.btnPrintRecord.Click += new System.EventHandler(action.dobtnPrintRecord);
            this.btnAddPrintCount.Click += new System.EventHandler(action.doAddPrintCount);
            this.btnBillCustom.Click += new System.EventHandler(action.doBillCustom);
            this.btnSendMessage.Click += new System.EventHandler(action.doSendMessage);
            // doDataChange is the shared catch-all for BillDate, BillCode, Department, LinkMan,
            // LinkTel, LinkAddr, Grid, Atype, Preference and TotalInmoney. Plain EventArgs carry
            // nothing, so the sender is the only way it can tell these ten sources apart.
            this.BillDate.Change += new System.EventHandler(action.doDataChange);
            this.BillCode.Change += new System.EventHandler(action.doDataChange);
            // Subsite, Btype, Employee and Stock each route to a dedicated change handler instead
            // of doDataChange, so a reaction specific to one of them belongs in that handler.
            this.Subsite.Change += new System.EventHandler(action.doStypeChange);
            this.Btype.Change += new System.EventHandler(action.doBtypeChange);
            this.Employee.Change += new System.EventHandler(action.doEtypeChange);
            this.Department.Change += new System.EventHandler(action.doDataChange);
            this.Stock.Change += new System.EventHandler(action.doKtypeChange);
            // ExchangeRate, declared next to Currency, gets no handler, so only a currency change
            // reaches the action from this pair. CurrencyChange is the only header handler here
            // without the do prefix.
            this.Currency.Change += new System.EventHandler(action.CurrencyChange);
            this.NCompleteTotal.Change += new System.EventHandler(action.doNCompleteTotalChange);
            this.LinkMan.Change += new System.EventHandler(action.doDataChange);
            this.LinkTel.Change += new System.EventHandler(action.doDataChange);
            this.LinkAddr.Change += new System.EventHandler(action.doDataChange);
            // Explain and Comment each get two handlers, one for Change and one for EnterPress,
            // and neither uses doDataChange. The EnterPress handlers receive EnterPressEventArgs.
            this.Explain.Change += new System.EventHandler(action.doExpDataChange);
            this.Explain.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doExpEnterPress);
            this.Comment.Change += new System.EventHandler(action.doComDataChange);
            this.Comment.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doComEnterPress);
            this.NChargeOffTotal.Change += new System.EventHandler(action.ChangeChargeOffTotal);
            // __hotkey1 and __hotkey2 route to handlers that no other source here uses, while
            // __hotkey3 reuses doVipCardInput.
            __hotkey1.Execute += new System.EventHandler(action.doCtrlShiftF2);
            __hotkey2.Execute += new System.EventHandler(action.doSelectGoodsNumber);
            __hotkey3.Execute += new System.EventHandler(action.doVipCardInput);
            // NewRecord and CellBeginEdit pass typed event args, while the other grid events use
            // plain EventHandler. The order of subscription does not set the firing order between
            // different events, so SelectionBeforeChanged and SelectionChanged must not rely on
            // appearing in this order.
            this.Grid.NewRecord += new System.EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(action.doNewRecord);
            this.Grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
            this.Grid.RowDoubleClick += new System.EventHandler(action.doDisplayRowSerial);
            this.Grid.SelectionBeforeChanged += new System.EventHandler(action.doSelectionBeforeChanged);
            this.Grid.Change += new System.EventHandler(action.doDataChange);
            this.Grid.SelectionChanged += new System.EventHandler(action.doLoadSerial);
            // Column 1 sends both ShortcutPress and DoubleClick to doViewOutSerial, so that method
            // name must fit both SelectorShortcutPressEventArgs and SelectorDoubleClickEventArgs,
            // through overloads or a shared parameter base type. The same column also supplies
            // cell text through doGetSNDisplayText.
            __sl卍Grid卍xWSelectorColumn1.ShortcutPress += new System.EventHandler<Galbenia.Windows.Controls.SelectorShortcutPressEventArgs>(action.doViewOutSerial);
            __sl卍Grid卍xWSelectorColumn1.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doGetSNDisplayText);
            __sl卍Grid卍xWSelectorColumn1.DoubleClick += new System.EventHandler<Galbenia.Windows.Controls.SelectorDoubleClickEventArgs>(action.doViewOutSerial);
            // Selector columns 2 and 3 share doPtypeChange, so an edit in either column runs the
            // same code.
            __sl卍Grid卍xWSelectorColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPtypeChange);
            __sl卍Grid卍xWSelectorColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPtypeChange);
            // Number column 1 has both a DoubleClick and a Change handler. Columns 2 to 4 have
            // only Change, each with its own handler.
            __sl卍Grid卍xWNumberColumn1.DoubleClick += new System.EventHandler(action.doQtyDblClick);
            __sl卍Grid卍xWNumberColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doQtyChange);
            __sl卍Grid卍xWNumberColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doUnitRateChange);
            __sl卍Grid卍xWNumberColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNQtyChange);
            __sl卍Grid卍xWNumberColumn4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCompleteQtyChange);
            // The dynamic column uses the library's NotifyConfigEventHandler delegate instead of
            // EventHandler, so SaleBillAction_BeforeNotifyConfig must match that delegate's
            // signature.
            __sl卍Grid卍xWDynamicColumn1.BeforeNotifyConfig += new Galbenia.Windows.Controls.NotifyConfigEventHandler(action.SaleBillAction_BeforeNotifyConfig);
            this.SetVisible.Change += new System.EventHandler(action.doHiddenColumn);
            this.MultAtypeSelect.Click += new System.EventHandler(action.doMultAtypeSelect);
            this.Atype.Change += new System.EventHandler(action.doDataChange);
            this.Preference.Change += new System.EventHandler(action.doDataChange);
            this.TotalInmoney.Change += new System.EventHandler(action.doDataChange);
            this.auditBill.Click += new System.EventHandler(action.DoChechBill);
            this.auditBillProcess.Click += new System.EventHandler(action.DoChechBillProcess);
            // acReport and __reportAction1 each take one InitDetailList and one GetMasterData
            // handler, and the local report action gets its own pair. The two report actions
            // attach the pair in opposite order, which has no effect because these are different
            // events.
            this.acReport.InitDetailList += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(action.doInitReportDetailList);
            this.acReport.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
            __reportAction1.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetSerialReportMasterData);
            __reportAction1.InitDetailList += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(action.doInitSerialReportDetailList);
            this.LoadAuditBill.Click += new System.EventHandler(action.doLoadAuditBill);
            this.LoadReceive.Click += new System.EventHandler(action.doLoadReceive);
            this.LoadDraft.Click += new System.EventHandler(action.doLoadDraft);
            this.Import.Click += new System.EventHandler(action.ImportData);
            // VaildataDraft and VaildataSave both call doVaildata with plain EventArgs, so the
            // sender is the only way that method can tell which button was pressed.
            this.VaildataDraft.Click += new System.EventHandler(action.doVaildata);
            this.VaildataSave.Click += new System.EventHandler(action.doVaildata);
            // To wire a new control, add its lookup in the first phase and its subscription after
            // the cast. The action local is declared only at the cast, so it is not in scope
            // before that point.
            this.btnQueryAtype.Click += new System.EventHandler(action.doQueryAuditAtype);
        }
        #endregion
    }
}
