/*
 * Connects the layout of a bill-entry form to an AdpriceBillAction. The fields hold hidden values,
 * header editors, a detail grid, assistant menu items, print controls and command buttons.
 * InitializeAction fills them by name and then subscribes the action's handlers. UserConfig is the
 * only control handed to the action directly. Grid columns, a hotkey and one report action are
 * fetched only as locals, because they are needed only while wiring. After setup, every subscribed
 * event goes to a method of the action, so the behaviour lives there and this class only routes
 * events.
 */
using System;
using System.Windows;

using Galbenia.Windows.Controls;

namespace CarpaClient.Vch
{
    public class AdpriceBillForm : Form
    {
        /// <summary>
        /// None of these hidden fields gets an event handler in this method; UserConfig is the only
        /// one passed to the action.
        /// </summary>
        internal HiddenField BillType;
        internal HiddenField DefaultQty;
        internal HiddenField BillNumberId;
        internal HiddenField CheckIndex;
        internal HiddenField hdnGridReadOnly;
        internal HiddenField hdnMngSerial;
        internal HiddenField GridType;
        internal HiddenField PriceTrack;
        internal HiddenField DoubleUnit;
        internal HiddenField Costing;
        internal HiddenField IfMultiCode;
        internal HiddenField PrintOrder;
        internal HiddenField PrintDraft;
        internal HiddenField UserConfig;
        internal HiddenField adpricetype;
        /// <summary>
        /// These labels, VipCardNote and the menu host controls are fetched without handlers; every
        /// menu item below gets its own Click handler.
        /// </summary>
        internal TextLabel Checke;
        internal TextLabel UpdateE;
        internal TextLabel Checker;
        internal TextLabel Tallyer;
        internal Label VipCardNote;
        internal CheckBox ChkAllStock;
        internal Button ChkAllStockExpain;
        internal XWMenuButton BillAssistant;
        internal PopupMenu pmDropDown;
        internal MenuItem StockQtyInTime;
        internal MenuItem ShowHeadDetail;
        internal MenuItem ImportBill;
        internal MenuItem modifyBill;
        internal MenuItem RedWord;
        internal MenuItem btnBillLog;
        internal MenuItem btnUpFile;
        internal MenuItem btnPrintRecord;
        internal MenuItem btnAddPrintCount;
        internal MenuItem btnBillCustom;
        internal MenuItem btnSendMessage;
        internal MenuItem DeleteIsQtyZero;
        internal VPanel FlowPanelParent;
        internal FlowPanel FlowPanel;
        internal DateEdit BillDate;
        internal TextEdit BillCode;
        internal TextEdit explain;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit Subsite;
        internal XWSelectorEdit Department;
        internal XWSelectorEdit Stock;
        internal DropDownEdit Currency;
        internal TextEdit ExchangeRate;
        internal XWSelectorEdit Btype;
        internal XWSelectorEdit Denominated;
        internal DropDownEdit AdPriceType;
        internal XWSelectorEdit Atypeid1CanSelect;
        internal XWSelectorEdit Explain;
        internal XWSelectorEdit Comment;
        internal DateLimitEdit warehouseoutday;
        internal VPanel pnlList;
        internal VPanel customPanel;
        /// <summary>
        /// Grid is declared with its full namespace CarpaClient.Controls. Its columns are not
        /// fields; they are fetched as locals inside InitializeAction.
        /// </summary>
        internal CarpaClient.Controls.FXGrid Grid;
        internal ExpandablePageControl SerialPanel;
        internal Run SerialPanelRun;
        internal DropDownEdit UserCodeOrFullName;
        internal TextEdit QueryFilter;
        internal Button QueryPtype;
        internal Button auditBill;
        /// <summary>
        /// Neither print button gets a handler here. The data for printing comes through acReport
        /// and the local __reportAction1, which have separate master-data and detail-list
        /// callbacks.
        /// </summary>
        internal XWPrintButton btnPrint;
        internal ReportAction acReport;
        internal XWPrintButton SerialPrint;
        internal DropDownEdit SerialPrintNum;
        internal Button auditBillProcess;
        internal Button LoadAuditBill;
        internal Button LoadDraft;
        internal Button VaildataDraft;
        internal Button VaildataSave;
        internal Button btnQueryAtype;
        /// <summary>
        /// btnClose is fetched, but no event of it is subscribed in this method.
        /// </summary>
        internal CloseButton btnClose;

        protected override void InitializeAction()
        {
            // Each string passed to GetControl must match the control's name in the layout. The
            // compiler cannot check these names, so renaming a control in the layout means editing
            // the string as well.
            this.BillType = this.GetControl<HiddenField>("BillType");
            this.DefaultQty = this.GetControl<HiddenField>("DefaultQty");
            this.BillNumberId = this.GetControl<HiddenField>("BillNumberId");
            this.CheckIndex = this.GetControl<HiddenField>("CheckIndex");
            this.hdnGridReadOnly = this.GetControl<HiddenField>("hdnGridReadOnly");
            this.hdnMngSerial = this.GetControl<HiddenField>("hdnMngSerial");
            this.GridType = this.GetControl<HiddenField>("GridType");
            this.PriceTrack = this.GetControl<HiddenField>("PriceTrack");
            this.DoubleUnit = this.GetControl<HiddenField>("DoubleUnit");
            this.Costing = this.GetControl<HiddenField>("Costing");
            this.IfMultiCode = this.GetControl<HiddenField>("IfMultiCode");
            this.PrintOrder = this.GetControl<HiddenField>("PrintOrder");
            this.PrintDraft = this.GetControl<HiddenField>("PrintDraft");
            this.UserConfig = this.GetControl<HiddenField>("UserConfig");
            ((AdpriceBillAction)(this.Action)).UserConfig = this.UserConfig;
            this.adpricetype = this.GetControl<HiddenField>("adpricetype");
            this.Checke = this.GetControl<TextLabel>("Checke");
            this.UpdateE = this.GetControl<TextLabel>("UpdateE");
            this.Checker = this.GetControl<TextLabel>("Checker");
            this.Tallyer = this.GetControl<TextLabel>("Tallyer");
            this.VipCardNote = this.GetControl<Label>("VipCardNote");
            this.ChkAllStock = this.GetControl<CheckBox>("ChkAllStock");
            this.ChkAllStockExpain = this.GetControl<Button>("ChkAllStockExpain");
            this.BillAssistant = this.GetControl<XWMenuButton>("BillAssistant");
            this.pmDropDown = this.GetControl<PopupMenu>("pmDropDown");
            this.StockQtyInTime = this.GetControl<MenuItem>("StockQtyInTime");
            this.ShowHeadDetail = this.GetControl<MenuItem>("ShowHeadDetail");
            this.ImportBill = this.GetControl<MenuItem>("ImportBill");
            this.modifyBill = this.GetControl<MenuItem>("modifyBill");
            this.RedWord = this.GetControl<MenuItem>("RedWord");
            this.btnBillLog = this.GetControl<MenuItem>("btnBillLog");
            this.btnUpFile = this.GetControl<MenuItem>("btnUpFile");
            this.btnPrintRecord = this.GetControl<MenuItem>("btnPrintRecord");
            this.btnAddPrintCount = this.GetControl<MenuItem>("btnAddPrintCount");
            this.btnBillCustom = this.GetControl<MenuItem>("btnBillCustom");
            this.btnSendMessage = this.GetControl<MenuItem>("btnSendMessage");
            this.DeleteIsQtyZero = this.GetControl<MenuItem>("DeleteIsQtyZero");
            this.FlowPanelParent = this.GetControl<VPanel>("FlowPanelParent");
            this.FlowPanel = this.GetControl<FlowPanel>("FlowPanel");
            this.BillDate = this.GetControl<DateEdit>("BillDate");
            this.BillCode = this.GetControl<TextEdit>("BillCode");
            this.explain = this.GetControl<TextEdit>("explain");
            this.Employee = this.GetControl<XWSelectorEdit>("Employee");
            this.Subsite = this.GetControl<XWSelectorEdit>("Subsite");
            this.Department = this.GetControl<XWSelectorEdit>("Department");
            this.Stock = this.GetControl<XWSelectorEdit>("Stock");
            this.Currency = this.GetControl<DropDownEdit>("Currency");
            this.ExchangeRate = this.GetControl<TextEdit>("ExchangeRate");
            this.Btype = this.GetControl<XWSelectorEdit>("Btype");
            this.Denominated = this.GetControl<XWSelectorEdit>("Denominated");
            this.AdPriceType = this.GetControl<DropDownEdit>("AdPriceType");
            this.Atypeid1CanSelect = this.GetControl<XWSelectorEdit>("Atypeid1CanSelect");
            this.Explain = this.GetControl<XWSelectorEdit>("Explain");
            this.Comment = this.GetControl<XWSelectorEdit>("Comment");
            this.warehouseoutday = this.GetControl<DateLimitEdit>("warehouseoutday");
            this.pnlList = this.GetControl<VPanel>("pnlList");
            this.customPanel = this.GetControl<VPanel>("customPanel");
            // The hotkey stays a local. Its Execute event is tied to doSelectGoodsNumber further
            // down.
            Hotkey __hotkey1 = this.GetControl<Hotkey>("__hotkey1");
            this.Grid = this.GetControl<CarpaClient.Controls.FXGrid>("Grid");
            // The grid columns are looked up by their generated names, exactly as they stand, and
            // are kept only long enough to subscribe their Change, GetDisplayText, DoubleClick or
            // ShortcutPress events.
            XWSelectorColumn __卍Grid卍xWSelectorColumn1 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            XWSelectorColumn __卍Grid卍xWSelectorColumn2 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
            XWSelectorColumn __卍Grid卍xWSelectorColumn3 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
            XWNumberColumn __卍Grid卍xWNumberColumn1 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            XWNumberColumn __卍Grid卍xWNumberColumn2 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            XWNumberColumn __卍Grid卍xWNumberColumn3 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            XWNumberColumn __卍Grid卍xWNumberColumn4 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn4");
            XWNumberColumn __卍Grid卍xWNumberColumn5 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn5");
            XWNumberColumn __卍Grid卍xWNumberColumn6 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn6");
            XWNumberColumn __卍Grid卍xWNumberColumn7 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn7");
            XWNumberColumn __卍Grid卍xWNumberColumn8 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn8");
            XWNumberColumn __卍Grid卍xWNumberColumn9 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn9");
            XWNumberColumn __卍Grid卍xWNumberColumn10 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn10");
            XWNumberColumn __卍Grid卍xWNumberColumn11 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn11");
            // The dynamic column is fetched only so that its BeforeNotifyConfig event can be
            // subscribed, using the NotifyConfigEventHandler delegate instead of a generic
            // EventHandler.
            XWDynamicColumn __卍Grid卍xWDynamicColumn1 = this.GetControl<XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
            this.SerialPanel = this.GetControl<ExpandablePageControl>("SerialPanel");
            this.SerialPanelRun = this.GetControl<Run>("SerialPanelRun");
            this.UserCodeOrFullName = this.GetControl<DropDownEdit>("UserCodeOrFullName");
            this.QueryFilter = this.GetControl<TextEdit>("QueryFilter");
            this.QueryPtype = this.GetControl<Button>("QueryPtype");
            this.auditBill = this.GetControl<Button>("auditBill");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.acReport = this.GetControl<ReportAction>("acReport");
            this.SerialPrint = this.GetControl<XWPrintButton>("SerialPrint");
            // This second report action is also a local. Only its two data callbacks are wired,
            // and they go to the serial-report handlers.
            ReportAction __reportAction1 = this.GetControl<ReportAction>("__reportAction1");
            this.SerialPrintNum = this.GetControl<DropDownEdit>("SerialPrintNum");
            this.auditBillProcess = this.GetControl<Button>("auditBillProcess");
            this.LoadAuditBill = this.GetControl<Button>("LoadAuditBill");
            this.LoadDraft = this.GetControl<Button>("LoadDraft");
            this.VaildataDraft = this.GetControl<Button>("VaildataDraft");
            this.VaildataSave = this.GetControl<Button>("VaildataSave");
            this.btnQueryAtype = this.GetControl<Button>("btnQueryAtype");
            this.btnClose = this.GetControl<CloseButton>("btnClose");
            // The action is cast once and reused for every subscription below, so each handler
            // must exist on AdpriceBillAction with a signature that fits its event's delegate.
            AdpriceBillAction action = ((AdpriceBillAction)(this.Action));
            this.Change += new EventHandler(action.doFormChange);
            // Closing supplies CancelEventArgs, so doFormClose can set Cancel to keep the form
            // open.
            this.Closing += new EventHandler<System.ComponentModel.CancelEventArgs>(action.doFormClose);
            this.Loaded += new EventHandler(action.doFormLoaded);
            this.ChkAllStock.Click += new EventHandler(action.doChkAllStock);
            this.ChkAllStockExpain.Click += new EventHandler(action.doShowHelp);
            this.StockQtyInTime.Click += new EventHandler(action.doStockQtyInTime);
            this.ShowHeadDetail.Click += new EventHandler(action.doShowHeadDetail);
            this.ImportBill.Click += new EventHandler(action.doImportBill);
            this.modifyBill.Click += new EventHandler(action.doModiBill);
            this.RedWord.Click += new EventHandler(action.doRedWord);
            this.btnBillLog.Click += new EventHandler(action.dobtnBillLog);
            this.btnUpFile.Click += new EventHandler(action.DoUpFile);
            this.btnPrintRecord.Click += new EventHandler(action.dobtnPrintRecord);
            this.btnAddPrintCount.Click += new EventHandler(action.doAddPrintCount);
            this.btnBillCustom.Click += new EventHandler(action.doBillCustom);
            this.btnSendMessage.Click += new EventHandler(action.doSendMessage);
            this.DeleteIsQtyZero.Click += new EventHandler(action.DoDeleteIsQtyZero);
            // doDataChange is shared by BillDate, BillCode, Department, warehouseoutday and the
            // grid's own Change event. Editing that handler therefore affects all five sources.
            this.BillDate.Change += new EventHandler(action.doDataChange);
            this.BillCode.Change += new EventHandler(action.doDataChange);
            // Employee, Subsite, Stock, Currency, Denominated and AdPriceType each have their own
            // change handler instead of the shared doDataChange.
            this.Employee.Change += new EventHandler(action.doEtypeChange);
            this.Subsite.Change += new EventHandler(action.doStypeChange);
            this.Department.Change += new EventHandler(action.doDataChange);
            this.Stock.Change += new EventHandler(action.doKtypeChange);
            this.Currency.Change += new EventHandler(action.CurrencyChange);
            // Denominated's Change goes to doBtypeChange. The Btype, Atypeid1CanSelect and explain
            // editors get no handler in this method.
            this.Denominated.Change += new EventHandler(action.doBtypeChange);
            this.AdPriceType.Change += new EventHandler(action.doAdpriceChange);
            // Explain and Comment each have two handlers: one for Change and a separate one for
            // Enter.
            this.Explain.Change += new EventHandler(action.doExpDataChange);
            this.Explain.EnterPress += new EventHandler<EnterPressEventArgs>(action.doExpEnterPress);
            this.Comment.Change += new EventHandler(action.doComDataChange);
            this.Comment.EnterPress += new EventHandler<EnterPressEventArgs>(action.doComEnterPress);
            this.warehouseoutday.Change += new EventHandler(action.doDataChange);
            __hotkey1.Execute += new EventHandler(action.doSelectGoodsNumber);
            // The grid reports new records, the start of a cell edit, the moments before and after
            // a selection change, data changes, and the end of data binding.
            this.Grid.NewRecord += new EventHandler<DataGridNewRecordEventArgs>(action.doNewRecord);
            this.Grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
            this.Grid.SelectionBeforeChanged += new EventHandler(action.doSelectionBeforeChanged);
            this.Grid.Change += new EventHandler(action.doDataChange);
            // After each data bind, doGetNewCostPrice runs. When the selection changes,
            // doLoadSerial runs.
            this.Grid.AfterDataBind += new EventHandler(action.doGetNewCostPrice);
            this.Grid.SelectionChanged += new EventHandler(action.doLoadSerial);
            // A shortcut press and a double-click on the first selector column both go to
            // doViewOutSerial, even though the two events carry different argument types.
            __卍Grid卍xWSelectorColumn1.ShortcutPress += new EventHandler<SelectorShortcutPressEventArgs>(action.doViewOutSerial);
            // This column's displayed text comes from doGetSNDisplayText.
            __卍Grid卍xWSelectorColumn1.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.doGetSNDisplayText);
            __卍Grid卍xWSelectorColumn1.DoubleClick += new EventHandler<SelectorDoubleClickEventArgs>(action.doViewOutSerial);
            // Changes in the second and third selector columns go to doGridStockChange and
            // doCargoInfoChange.
            __卍Grid卍xWSelectorColumn2.Change += new EventHandler<ColumnChangeEventArgs>(action.doGridStockChange);
            __卍Grid卍xWSelectorColumn3.Change += new EventHandler<ColumnChangeEventArgs>(action.doCargoInfoChange);
            // The first number column handles both double-click, with plain EventArgs, and Change.
            __卍Grid卍xWNumberColumn1.DoubleClick += new EventHandler(action.doQtyDblClick);
            __卍Grid卍xWNumberColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.doQtyChange);
            // The second and third number columns each have a single Change handler:
            // doUnitRateChange and doNQtyChange.
            __卍Grid卍xWNumberColumn2.Change += new EventHandler<ColumnChangeEventArgs>(action.doUnitRateChange);
            __卍Grid卍xWNumberColumn3.Change += new EventHandler<ColumnChangeEventArgs>(action.doNQtyChange);
            // Number columns 4 to 9 all use doCurrNoCostDisplayText for their displayed text,
            // while columns 10 and 11 use doNoCostDisplayText. Columns 4 and 7 have no Change
            // handler, only a display handler.
            __卍Grid卍xWNumberColumn4.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.doCurrNoCostDisplayText);
            __卍Grid卍xWNumberColumn5.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.doCurrNoCostDisplayText);
            // Change handling differs by column: column 5 goes to doAdrateChange, columns 6 and 10
            // share doPriceChange, columns 8 and 11 share doTotalChange, and column 9 has its own
            // handler, dochangeTotal.
            __卍Grid卍xWNumberColumn5.Change += new EventHandler<ColumnChangeEventArgs>(action.doAdrateChange);
            __卍Grid卍xWNumberColumn6.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.doCurrNoCostDisplayText);
            __卍Grid卍xWNumberColumn6.Change += new EventHandler<ColumnChangeEventArgs>(action.doPriceChange);
            __卍Grid卍xWNumberColumn7.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.doCurrNoCostDisplayText);
            __卍Grid卍xWNumberColumn8.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.doCurrNoCostDisplayText);
            __卍Grid卍xWNumberColumn8.Change += new EventHandler<ColumnChangeEventArgs>(action.doTotalChange);
            __卍Grid卍xWNumberColumn9.Change += new EventHandler<ColumnChangeEventArgs>(action.dochangeTotal);
            __卍Grid卍xWNumberColumn9.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.doCurrNoCostDisplayText);
            __卍Grid卍xWNumberColumn10.Change += new EventHandler<ColumnChangeEventArgs>(action.doPriceChange);
            __卍Grid卍xWNumberColumn10.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍Grid卍xWNumberColumn11.Change += new EventHandler<ColumnChangeEventArgs>(action.doTotalChange);
            __卍Grid卍xWNumberColumn11.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍Grid卍xWDynamicColumn1.BeforeNotifyConfig += new NotifyConfigEventHandler(action.SaleBillAction_BeforeNotifyConfig);
            // Pressing Enter in QueryFilter and clicking QueryPtype both run doMultQueryPtype.
            this.QueryFilter.EnterPress += new EventHandler<EnterPressEventArgs>(action.doMultQueryPtype);
            this.QueryPtype.Click += new EventHandler(action.doMultQueryPtype);
            // auditBill and auditBillProcess go to two separate handlers, DoChechBill and
            // DoChechBillProcess.
            this.auditBill.Click += new EventHandler(action.DoChechBill);
            // acReport's detail-list and master-data callbacks go to the bill report handlers,
            // which are separate from the serial ones wired to __reportAction1.
            this.acReport.InitDetailList += new EventHandler<ReportInitDetailListEventArgs>(action.doInitReportDetailList);
            this.acReport.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
            __reportAction1.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(action.doGetSerialReportMasterData);
            __reportAction1.InitDetailList += new EventHandler<ReportInitDetailListEventArgs>(action.doInitSerialReportDetailList);
            this.auditBillProcess.Click += new EventHandler(action.DoChechBillProcess);
            // Each load button has its own handler: doLoadAuditBill for LoadAuditBill and
            // doLoadDraft for LoadDraft.
            this.LoadAuditBill.Click += new EventHandler(action.doLoadAuditBill);
            this.LoadDraft.Click += new EventHandler(action.doLoadDraft);
            // VaildataDraft and VaildataSave share doVaildata, so a change there applies to both
            // buttons.
            this.VaildataDraft.Click += new EventHandler(action.doVaildata);
            this.VaildataSave.Click += new EventHandler(action.doVaildata);
            // btnQueryAtype is the last subscription, wired to doQueryAuditAtype.
            this.btnQueryAtype.Click += new EventHandler(action.doQueryAuditAtype);
        }
    }
}
