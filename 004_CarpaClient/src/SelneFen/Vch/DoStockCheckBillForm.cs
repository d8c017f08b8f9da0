/*
 * Binds the named controls of a stock-check bill form to fields and routes their events to handler
 * methods on the form's DoStockCheckBillAction. InitializeAction looks up each control by name
 * with GetControl and casts the form's Action to that action type. It then subscribes header
 * editors, menu items, hotkeys, the grid and its columns, the serial report and the buttons to
 * action methods. The form only holds references and forwards events; the handling is done in the
 * action.
 */
using CarpaClient.Vch;
using System;
using System.ComponentModel;
using Galbenia.Windows.Controls;

namespace SelneFen.Vch
{
    /// <summary>
    /// Each internal field is filled only inside InitializeAction, and the constructor sets none of
    /// them, so code that reads a field before that method runs sees null.
    /// </summary>
    public class DoStockCheckBillForm : Form
    {
        internal HiddenField BillType;
        internal HiddenField BillNumberId;
        internal HiddenField hdnGridReadOnly;
        internal HiddenField UserConfig;
        /// <summary>
        /// The hidden field stockCheckWay and the button StockCheckWay are separate controls whose
        /// names differ only in case, so take care when renaming or searching.
        /// </summary>
        internal HiddenField stockCheckWay;
        internal Button StockCheckWay;
        internal XWMenuButton BillAssistant;
        internal PopupMenu pmDropDown;
        internal MenuItem btnPrintRecord;
        internal MenuItem btnImport;
        internal MenuItem btnAddPrintCount;
        internal MenuItem btnBillCustom;
        internal MenuItem DeleteIsQtyZero;
        internal DateEdit BillDate;
        internal TextEdit BillCode;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit Subsite;
        internal XWSelectorEdit Department;
        internal XWSelectorEdit Stock;
        internal XWSelectorEdit Comment;
        internal CheckBox IfWx;
        internal TextEdit entryCode;
        internal DateEdit StockQtyEndDate;
        internal CheckBox MergeQty;
        internal VPanel pnlList;
        internal VPanel customPanel;
        internal CarpaClient.Controls.FXGrid Grid;
        internal ExpandablePageControl SerialPanel;
        internal TabPage SerialTab;
        internal Run SerialPanelRun;
        internal DropDownEdit UserCodeOrFullName;
        internal TextEdit QueryFilter;
        internal Button QueryPtype;
        internal XWPrintButton btnPrint;
        internal ReportAction acReport;
        internal XWPrintButton SerialPrint;
        internal DropDownEdit SerialPrintNum;
        internal Button RefreshStock;
        internal Button VaildataDraft;
        internal CloseButton btnClose;

        /// <summary>
        /// Empty on purpose: all control lookup and event wiring is in InitializeAction.
        /// </summary>
        public DoStockCheckBillForm()
        {
        }

        /// <summary>
        /// Every control must be fetched before its events are subscribed, because subscribing on a
        /// field that is still null throws.
        /// </summary>
        protected override void InitializeAction()
        {
            this.BillType = this.GetControl<HiddenField>("BillType");
            this.BillNumberId = this.GetControl<HiddenField>("BillNumberId");
            this.hdnGridReadOnly = this.GetControl<HiddenField>("hdnGridReadOnly");
            this.UserConfig = this.GetControl<HiddenField>("UserConfig");
            this.stockCheckWay = this.GetControl<HiddenField>("stockCheckWay");
            this.StockCheckWay = this.GetControl<Button>("StockCheckWay");
            this.BillAssistant = this.GetControl<XWMenuButton>("BillAssistant");
            this.pmDropDown = this.GetControl<PopupMenu>("pmDropDown");
            this.btnPrintRecord = this.GetControl<MenuItem>("btnPrintRecord");
            this.btnImport = this.GetControl<MenuItem>("btnImport");
            this.btnAddPrintCount = this.GetControl<MenuItem>("btnAddPrintCount");
            this.btnBillCustom = this.GetControl<MenuItem>("btnBillCustom");
            this.DeleteIsQtyZero = this.GetControl<MenuItem>("DeleteIsQtyZero");
            this.BillDate = this.GetControl<DateEdit>("BillDate");
            this.BillCode = this.GetControl<TextEdit>("BillCode");
            this.Employee = this.GetControl<XWSelectorEdit>("Employee");
            this.Subsite = this.GetControl<XWSelectorEdit>("Subsite");
            this.Department = this.GetControl<XWSelectorEdit>("Department");
            this.Stock = this.GetControl<XWSelectorEdit>("Stock");
            this.Comment = this.GetControl<XWSelectorEdit>("Comment");
            this.IfWx = this.GetControl<CheckBox>("IfWx");
            this.entryCode = this.GetControl<TextEdit>("entryCode");
            this.StockQtyEndDate = this.GetControl<DateEdit>("StockQtyEndDate");
            this.MergeQty = this.GetControl<CheckBox>("MergeQty");
            this.pnlList = this.GetControl<VPanel>("pnlList");
            this.customPanel = this.GetControl<VPanel>("customPanel");
            // An explicit cast, so any Action that is not a DoStockCheckBillAction throws
            // InvalidCastException here, before any handler is attached.
            DoStockCheckBillAction action = (DoStockCheckBillAction)this.Action;
            // The form-level Change is wired alongside the per-control Change events below, so one
            // edit may reach both the form handler and a control handler.
            this.Change += new EventHandler(action.doFormChange);
            // Closing passes CancelEventArgs, whose Cancel flag lets doFormClose ask for the close
            // to be stopped.
            this.Closing += new EventHandler<System.ComponentModel.CancelEventArgs>(action.doFormClose);
            this.StockCheckWay.Click += new EventHandler(action.StockCheckWayClick);
            this.btnPrintRecord.Click += new EventHandler(action.dobtnPrintRecord);
            this.btnImport.Click += new EventHandler(action.doImport);
            this.btnAddPrintCount.Click += new EventHandler(action.doAddPrintCount);
            this.btnBillCustom.Click += new EventHandler(action.doBillCustom);
            this.DeleteIsQtyZero.Click += new EventHandler(action.DoDeleteIsQtyZero);
            // BillDate, BillCode, Department and the grid's own Change all share doDataChange, so
            // a change to that method affects all four sources.
            this.BillDate.Change += new EventHandler(action.doDataChange);
            this.BillCode.Change += new EventHandler(action.doDataChange);
            // Employee, Subsite and Stock each get their own change handler rather than the shared
            // doDataChange.
            this.Employee.Change += new EventHandler(action.doEtypeChange);
            this.Subsite.Change += new EventHandler(action.doStypeChange);
            this.Department.Change += new EventHandler(action.doDataChange);
            this.Stock.Change += new EventHandler(action.doKtypeChange);
            // The Comment selector reacts both to value changes and to the Enter key, through two
            // different handlers.
            this.Comment.Change += new EventHandler(action.doComDataChange);
            this.Comment.EnterPress += new EventHandler<EnterPressEventArgs>(action.doComEnterPress);
            this.IfWx.Change += new EventHandler(action.doChangeWx);
            this.entryCode.EnterPress += new EventHandler<EnterPressEventArgs>(action.DoEntryCodeEnter);
            this.StockQtyEndDate.Change += new EventHandler(action.doStockEndDateChange);

            // The hotkeys are held only in locals, because the subscription is all the form needs
            // from them; their keys are defined by the controls themselves.
            var __hotkey1 = this.GetControl<Hotkey>("__hotkey1");
            __hotkey1.Execute += new EventHandler(action.doCtrlG);
            var __hotkey2 = this.GetControl<Hotkey>("__hotkey2");
            __hotkey2.Execute += new EventHandler(action.doSelectGoodsNumber);

            // The grid must be fetched before the block below, which subscribes to its events; the
            // braces only limit the scope of the column locals.
            this.Grid = this.GetControl<CarpaClient.Controls.FXGrid>("Grid");
            {
                // Column names are used exactly as they stand. The local numbers do not match the
                // name suffixes, for example __column7 is dateColumn1 and __column9 is
                // xWSelectorColumn7, so match locals by their name strings.
                var __column1 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
                var __column2 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
                var __column3 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
                var __column4 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn4");
                var __column5 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn5");
                var __column6 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn6");
                var __column7 = this.GetControl<DateColumn>("__卍Grid卍dateColumn1");
                var __column8 = this.GetControl<DateColumn>("__卍Grid卍dateColumn2");
                var __column9 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn7");
                var __column10 = this.GetControl<XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
                var __column11 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn1");
                var __column12 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn2");
                var __column13 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn3");
                var __column14 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn4");
                // Grid-level events cover new rows, the start of a cell edit, double-click,
                // selection, data change, row deletion and data binding.
                this.Grid.NewRecord += new EventHandler<DataGridNewRecordEventArgs>(action.doNewRecord);
                this.Grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
                this.Grid.RowDoubleClick += new EventHandler(action.doDisplayRowSerial);
                // doSelectionBeforeChanged runs on the event raised before the selection moves,
                // and doLoadSerial on the event raised after it moves.
                this.Grid.SelectionChanged += new EventHandler(action.doLoadSerial);
                this.Grid.SelectionBeforeChanged += new EventHandler(action.doSelectionBeforeChanged);
                this.Grid.Change += new EventHandler(action.doDataChange);
                this.Grid.RowDeleted += new EventHandler(action.onRowDelete);
                this.Grid.AfterDataBind += new EventHandler(action.doGridDataBind);
                // Columns 1 and 2 share doGetSNDisplayText, so both columns get their text from
                // the same method.
                __column1.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.doGetSNDisplayText);
                // doViewOutSerial is reached both by the selector shortcut and by a double-click,
                // so it must accept both argument types.
                __column2.ShortcutPress += new EventHandler<SelectorShortcutPressEventArgs>(action.doViewOutSerial);
                __column2.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.doGetSNDisplayText);
                __column2.DoubleClick += new EventHandler<SelectorDoubleClickEventArgs>(action.doViewOutSerial);
                __column3.Change += new EventHandler<ColumnChangeEventArgs>(action.DoCargoChange);
                // Columns 4 and 5 share doPtypeChange, so an edit in either one runs the same
                // logic.
                __column4.Change += new EventHandler<ColumnChangeEventArgs>(action.doPtypeChange);
                __column5.Change += new EventHandler<ColumnChangeEventArgs>(action.doPtypeChange);
                __column6.Change += new EventHandler<ColumnChangeEventArgs>(action.DoItemsChange);
                // Both date columns use DoGoodsNumberChange, while column 9 uses the separate
                // method doGoodsNumberChanged; the two names differ only slightly.
                __column7.Change += new EventHandler<ColumnChangeEventArgs>(action.DoGoodsNumberChange);
                __column8.Change += new EventHandler<ColumnChangeEventArgs>(action.DoGoodsNumberChange);
                __column9.Change += new EventHandler<ColumnChangeEventArgs>(action.doGoodsNumberChanged);
                // The dynamic column uses its own NotifyConfigEventHandler delegate type rather
                // than a generic EventHandler.
                __column10.BeforeNotifyConfig += new NotifyConfigEventHandler(action.SaleBillAction_BeforeNotifyConfig);
                // Each of the four number columns has its own change handler. Column 12 also takes
                // a plain EventHandler for DoubleClick.
                __column11.Change += new EventHandler<ColumnChangeEventArgs>(action.doNQtyChange);
                __column12.Change += new EventHandler<ColumnChangeEventArgs>(action.DoCheckMQtyChange);
                __column12.DoubleClick += new EventHandler(action.doQtyDblClick);
                __column13.Change += new EventHandler<ColumnChangeEventArgs>(action.doCheckQtyChange);
                __column14.Change += new EventHandler<ColumnChangeEventArgs>(action.DoCheckNQtyChange);
            }
            // The serial panel, tab and run are only stored in fields, and no handlers are
            // attached to them here.
            this.SerialPanel = this.GetControl<ExpandablePageControl>("SerialPanel");
            this.SerialTab = this.GetControl<TabPage>("SerialTab");
            this.SerialPanelRun = this.GetControl<Run>("SerialPanelRun");
            this.UserCodeOrFullName = this.GetControl<DropDownEdit>("UserCodeOrFullName");
            this.QueryFilter = this.GetControl<TextEdit>("QueryFilter");
            this.QueryPtype = this.GetControl<Button>("QueryPtype");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.acReport = this.GetControl<ReportAction>("acReport");
            this.SerialPrint = this.GetControl<XWPrintButton>("SerialPrint");
            // This report action is kept only as a local. It supplies master data and the detail
            // list, through two handlers, for the serial report, while the acReport field gets no
            // handlers here.
            var __reportAction1 = this.GetControl<ReportAction>("__reportAction1");
            this.SerialPrintNum = this.GetControl<DropDownEdit>("SerialPrintNum");
            // The Enter key in QueryFilter and a click on QueryPtype run the same query method,
            // whose signature must therefore accept both EnterPressEventArgs and plain EventArgs.
            this.QueryFilter.EnterPress += new EventHandler<EnterPressEventArgs>(action.doMultQueryPtype);
            this.QueryPtype.Click += new EventHandler(action.doMultQueryPtype);
            __reportAction1.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(action.doGetSerialReportMasterData);
            __reportAction1.InitDetailList += new EventHandler<ReportInitDetailListEventArgs>(action.doInitSerialReportDetailList);
            this.RefreshStock = this.GetControl<Button>("RefreshStock");
            this.VaildataDraft = this.GetControl<Button>("VaildataDraft");
            // btnClose is stored but gets no handler in this method.
            this.btnClose = this.GetControl<CloseButton>("btnClose");
            // RefreshStock and VaildataDraft are wired last, each to its own action method.
            this.RefreshStock.Click += new EventHandler(action.doRefreshStock);
            this.VaildataDraft.Click += new EventHandler(action.doVaildata);
        }
    }
}
