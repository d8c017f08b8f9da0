/*
 * Binds a stock transport bill screen's named controls to fields and routes their events to a
 * StockTransportBillAction. When InitializeAction runs, each control is fetched from the form by
 * name. Grid columns and one report action are kept only as locals. The form's Action is cast
 * once, so every handler points at that one action object. The form holds no logic of its own:
 * edits to the date, code, department and Grid share one change handler, while the other grid, the
 * columns, two report actions and the buttons get their own handlers, some shared between
 * controls.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Browser;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
using CarpaClient.Controls;
using Carpa.Silverlight.Framework;
using Label = Galbenia.Windows.Controls.Label;
using Button = Galbenia.Windows.Controls.Button;
using CheckBox = Galbenia.Windows.Controls.CheckBox;
using Run = Galbenia.Windows.Controls.Run;

namespace CarpaClient.Stock
{
    /// <summary>
    /// Fields are internal, so other code in the same assembly can reach the controls; each field
    /// stays null until InitializeAction assigns it.
    /// </summary>
    public class StockTransportBillForm : Form
    {
        internal Label lblTitle;
        /// <summary>
        /// Hidden fields hold values on the form without showing them; none of these, nor the text
        /// labels among them, has an event handler attached in this class.
        /// </summary>
        internal HiddenField BillType;
        internal HiddenField BillNumberId;
        internal HiddenField BillTypeEdit;
        internal TextLabel BtypeArAp;
        internal HiddenField UserConfig;
        internal HiddenField ktypeinfo;
        internal HiddenField isini;
        internal HiddenField hdnGridReadOnly;
        internal HiddenField rate;
        internal TextLabel Checke;
        internal TextLabel UpdateE;
        internal VPanel FlowPanelParent;
        internal FlowPanel FlowPanel;
        /// <summary>
        /// Header editors; only BillDate, BillCode, IsFreightMoney, Employee, Department, Subsite
        /// and Comment get change handlers below, and the other header editors get none in this
        /// class.
        /// </summary>
        internal DateEdit BillDate;
        internal TextEdit BillCode;
        internal CheckBox IsFreightMoney;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit Department;
        internal XWSelectorEdit Subsite;
        internal XWSelectorEdit Stock;
        internal XWSelectorEdit Btype;
        internal TextEdit freightperson;
        internal TextEdit freighttel;
        internal XWSelectorEdit Atypeid1CanSelect;
        internal TextEdit shipperfullname;
        internal TextEdit shipperperson;
        internal TextEdit shippertel;
        internal NumberEdit totalfreight;
        internal NumberEdit tax;
        internal XWSelectorEdit Atype;
        internal NumberEdit TotalInmoney;
        internal TextEdit transportno;
        internal DateLimitEdit AlertDay;
        internal XWSelectorEdit Comment;
        internal VPanel pnlList;
        internal VPanel customPanel;
        /// <summary>
        /// OutBillGrid and Grid each have their own selection handler but share deleteGrid for
        /// their RowDeleted events.
        /// </summary>
        internal FXGrid OutBillGrid;
        internal FXGrid Grid;
        internal ExpandablePageControl SerialPanel;
        internal Run SerialPanelRun;
        /// <summary>
        /// acReport is kept as a field, while the second report action is fetched below only as a
        /// local.
        /// </summary>
        internal XWPrintButton btnPrint;
        internal ReportAction acReport;
        internal XWPrintButton SerialPrint;
        internal DropDownEdit SerialPrintNum;
        internal Button LoadBill;
        internal Button LoadDraft;
        internal Button VaildataDraft;
        internal Button btnQueryAtype;
        internal Button btnQueryBill;
        internal CloseButton btnClose;
        /// <summary>
        /// Override that every field assignment has to precede, since each subscription further
        /// down dereferences a field or local that must already hold its control.
        /// </summary>
        protected override void InitializeAction()
        {
            this.lblTitle = base.GetControl<Label>("lblTitle");
            this.BillType = base.GetControl<HiddenField>("BillType");
            this.BillNumberId = base.GetControl<HiddenField>("BillNumberId");
            this.BillTypeEdit = base.GetControl<HiddenField>("BillTypeEdit");
            this.BtypeArAp = base.GetControl<TextLabel>("BtypeArAp");
            this.UserConfig = base.GetControl<HiddenField>("UserConfig");
            this.ktypeinfo = base.GetControl<HiddenField>("ktypeinfo");
            this.isini = base.GetControl<HiddenField>("isini");
            this.hdnGridReadOnly = base.GetControl<HiddenField>("hdnGridReadOnly");
            this.rate = base.GetControl<HiddenField>("rate");
            this.Checke = base.GetControl<TextLabel>("Checke");
            this.UpdateE = base.GetControl<TextLabel>("UpdateE");
            this.FlowPanelParent = base.GetControl<VPanel>("FlowPanelParent");
            this.FlowPanel = base.GetControl<FlowPanel>("FlowPanel");
            this.BillDate = base.GetControl<DateEdit>("BillDate");
            this.BillCode = base.GetControl<TextEdit>("BillCode");
            this.IsFreightMoney = base.GetControl<CheckBox>("IsFreightMoney");
            this.Employee = base.GetControl<XWSelectorEdit>("Employee");
            this.Department = base.GetControl<XWSelectorEdit>("Department");
            this.Subsite = base.GetControl<XWSelectorEdit>("Subsite");
            this.Stock = base.GetControl<XWSelectorEdit>("Stock");
            this.Btype = base.GetControl<XWSelectorEdit>("Btype");
            this.freightperson = base.GetControl<TextEdit>("freightperson");
            this.freighttel = base.GetControl<TextEdit>("freighttel");
            this.Atypeid1CanSelect = base.GetControl<XWSelectorEdit>("Atypeid1CanSelect");
            this.shipperfullname = base.GetControl<TextEdit>("shipperfullname");
            this.shipperperson = base.GetControl<TextEdit>("shipperperson");
            this.shippertel = base.GetControl<TextEdit>("shippertel");
            this.totalfreight = base.GetControl<NumberEdit>("totalfreight");
            this.tax = base.GetControl<NumberEdit>("tax");
            this.Atype = base.GetControl<XWSelectorEdit>("Atype");
            this.TotalInmoney = base.GetControl<NumberEdit>("TotalInmoney");
            this.transportno = base.GetControl<TextEdit>("transportno");
            this.AlertDay = base.GetControl<DateLimitEdit>("AlertDay");
            this.Comment = base.GetControl<XWSelectorEdit>("Comment");
            this.pnlList = base.GetControl<VPanel>("pnlList");
            this.customPanel = base.GetControl<VPanel>("customPanel");
            this.OutBillGrid = base.GetControl<FXGrid>("OutBillGrid");
            // Columns are looked up by their full control names and kept only as locals, because
            // they are needed just to attach handlers; each name must match the form's layout
            // exactly.
            RowDeleteColumn column = base.GetControl<RowDeleteColumn>("__卍OutBillGrid卍rowDeleteColumn1");
            this.Grid = base.GetControl<FXGrid>("Grid");
            XWSelectorColumn column2 = base.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            XWSelectorColumn column3 = base.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
            TextColumn column4 = base.GetControl<TextColumn>("__卍Grid卍textColumn1");
            XWSelectorColumn column5 = base.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
            XWSelectorColumn column6 = base.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn4");
            XWNumberColumn column7 = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            XWNumberColumn column8 = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            RowDeleteColumn column9 = base.GetControl<RowDeleteColumn>("__卍Grid卍rowDeleteColumn1");
            this.SerialPanel = base.GetControl<ExpandablePageControl>("SerialPanel");
            this.SerialPanelRun = base.GetControl<Run>("SerialPanelRun");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            this.acReport = base.GetControl<ReportAction>("acReport");
            this.SerialPrint = base.GetControl<XWPrintButton>("SerialPrint");
            // A second ReportAction, separate from acReport, used below only for the serial report
            // handlers.
            ReportAction action = base.GetControl<ReportAction>("__reportAction1");
            this.SerialPrintNum = base.GetControl<DropDownEdit>("SerialPrintNum");
            this.LoadBill = base.GetControl<Button>("LoadBill");
            this.LoadDraft = base.GetControl<Button>("LoadDraft");
            this.VaildataDraft = base.GetControl<Button>("VaildataDraft");
            this.btnQueryAtype = base.GetControl<Button>("btnQueryAtype");
            this.btnQueryBill = base.GetControl<Button>("btnQueryBill");
            this.btnClose = base.GetControl<CloseButton>("btnClose");
            // Explicit cast: if Action is of another type this throws InvalidCastException, so
            // this form works only with a StockTransportBillAction, and every handler below is
            // bound to this one instance.
            StockTransportBillAction action2 = (StockTransportBillAction) this.Action;
            base.Loaded += new EventHandler(action2.FormLoaded);
            // BillDate, BillCode, Department and Grid changes all go to doDataChange, so an edit
            // in any of them takes the same path; Employee, Subsite and IsFreightMoney get
            // separate change handlers instead.
            this.BillDate.Change += new EventHandler(action2.doDataChange);
            this.BillCode.Change += new EventHandler(action2.doDataChange);
            this.IsFreightMoney.Change += new EventHandler(action2.doFreightChange);
            this.Employee.Change += new EventHandler(action2.doEtypeChange);
            this.Department.Change += new EventHandler(action2.doDataChange);
            this.Subsite.Change += new EventHandler(action2.doStypeChange);
            // Comment has two handlers: doComDataChange when its value changes and doComEnterPress
            // when Enter is pressed in it.
            this.Comment.Change += new EventHandler(action2.doComDataChange);
            this.Comment.EnterPress += new EventHandler<EnterPressEventArgs>(action2.doComEnterPress);
            // Changing the selected row in OutBillGrid calls doLoadDetails, and each data bind of
            // that grid is followed by doGridDataBind.
            this.OutBillGrid.SelectionChanged += new EventHandler(action2.doLoadDetails);
            this.OutBillGrid.AfterDataBind += new EventHandler(action2.doGridDataBind);
            this.OutBillGrid.RowDeleted += new EventHandler(action2.deleteGrid);
            // Both row-delete columns send their clicks to the same OnRowDeleted handler.
            column.Click += new EventHandler<RowDeleteColumnClickEventArgs>(action2.OnRowDeleted);
            // Grid has a handler both before a selection changes (doSelectionBeforeChanged) and
            // after it (doLoadSerial), plus handlers for new records, cell edit start and row
            // double-click.
            this.Grid.NewRecord += new EventHandler<DataGridNewRecordEventArgs>(action2.doNewRecord);
            this.Grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(action2.doGridCellBeginEdit);
            this.Grid.SelectionBeforeChanged += new EventHandler(action2.doSelectionBeforeChanged);
            this.Grid.RowDoubleClick += new EventHandler(action2.doDisplayRowSerial);
            this.Grid.Change += new EventHandler(action2.doDataChange);
            this.Grid.SelectionChanged += new EventHandler(action2.doLoadSerial);
            this.Grid.RowDeleted += new EventHandler(action2.deleteGrid);
            // The first two selector columns share doPtypeChange, so a change in either takes the
            // same path.
            column2.Change += new EventHandler<ColumnChangeEventArgs>(action2.doPtypeChange);
            column3.Change += new EventHandler<ColumnChangeEventArgs>(action2.doPtypeChange);
            column4.Change += new EventHandler<ColumnChangeEventArgs>(action2.doGoodsNumberChange);
            column5.Change += new EventHandler<ColumnChangeEventArgs>(action2.doItemChange);
            // The fourth selector column calls doViewOutSerial from both a shortcut key and a
            // double-click, and gets its displayed text from doGetSNDisplayText.
            column6.ShortcutPress += new EventHandler<SelectorShortcutPressEventArgs>(action2.doViewOutSerial);
            column6.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action2.doGetSNDisplayText);
            column6.DoubleClick += new EventHandler<SelectorDoubleClickEventArgs>(action2.doViewOutSerial);
            // Both number columns share doQtyChange.
            column7.Change += new EventHandler<ColumnChangeEventArgs>(action2.doQtyChange);
            column8.Change += new EventHandler<ColumnChangeEventArgs>(action2.doQtyChange);
            column9.Click += new EventHandler<RowDeleteColumnClickEventArgs>(action2.OnRowDeleted);
            // acReport and the local report action each get their own master-data and detail-list
            // handlers, so the two reports are filled separately.
            this.acReport.InitDetailList += new EventHandler<ReportInitDetailListEventArgs>(action2.doInitReportDetailList);
            this.acReport.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(action2.doGetReportMasterData);
            action.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(action2.doGetSerialReportMasterData);
            action.InitDetailList += new EventHandler<ReportInitDetailListEventArgs>(action2.doInitSerialReportDetailList);
            // Each button maps to one handler whose name can differ from the button's, for example
            // LoadBill calls ImportPickBill and btnQueryBill calls doFinishBill.
            this.LoadBill.Click += new EventHandler(action2.ImportPickBill);
            this.LoadDraft.Click += new EventHandler(action2.doLoadDraft);
            this.VaildataDraft.Click += new EventHandler(action2.doVaildata);
            this.btnQueryAtype.Click += new EventHandler(action2.doQueryAuditAtype);
            this.btnQueryBill.Click += new EventHandler(action2.doFinishBill);
        }
    }
}
