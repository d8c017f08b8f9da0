/*
 * Binds the controls of a stock up-shelves form to typed fields and routes their events to one
 * handler object. InitializeAction first looks up every control by its layout name, then casts the
 * form's Action to StockUPShelvesAction and subscribes its methods to control, grid, column,
 * report and button events. The form holds no logic of its own: all behaviour runs in the action's
 * handlers, which can reach these internal fields. The lookups must run before the subscriptions,
 * because each subscription dereferences a field or local that a lookup has set.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using Label = Galbenia.Windows.Controls.Label;
using Button = Galbenia.Windows.Controls.Button;
using Run = Galbenia.Windows.Controls.Run;

namespace CarpaClient.Stock
{
	/// <summary>
	/// Form subclass whose only member beyond its fields is the InitializeAction override that
	/// wires controls to the action.
	/// </summary>
	public class StockUPShelvesForm : Form
	{
		/// <summary>
		/// Every field below stays null until InitializeAction assigns it, so code running before
		/// that override must not touch them.
		/// </summary>
		internal Label lblTitle;
		internal HiddenField BillType;
		internal HiddenField BillNumberId;
		internal TextLabel BtypeArAp;
		internal HiddenField UserConfig;
		internal HiddenField ktypeinfo;
		internal HiddenField isini;
		internal HiddenField hdnGridReadOnly;
		internal TextLabel Checke;
		internal TextLabel UpdateE;
		internal VPanel FlowPanelParent;
		internal FlowPanel FlowPanel;
		internal DateEdit BillDate;
		internal TextEdit BillCode;
		internal XWSelectorEdit Employee;
		internal XWSelectorEdit Department;
		internal XWSelectorEdit Subsite;
		internal XWSelectorEdit Stock;
		internal XWSelectorEdit Comment;
		internal VPanel pnlList;
		internal VPanel customPanel;
		internal FXGrid Grid;
		internal ExpandablePageControl SerialPanel;
		internal Run SerialPanelRun;
		internal XWPrintButton btnPrint;
		internal ReportAction acReport;
		internal XWPrintButton SerialPrint;
		internal DropDownEdit SerialPrintNum;
		internal Button LoadBill;
		internal Button OrderBill;
		internal Button LoadDraft;
		internal Button VaildataDraft;
		internal Button btnQueryBill;
		internal CloseButton btnClose;

        /// <summary>
        /// Each string passed to GetControl has to match a control name in the form's layout.
        /// Because every subscription uses +=, a second call would attach each handler again and
        /// make it fire twice per event.
        /// </summary>
        protected override void InitializeAction()
        {
			this.lblTitle = this.GetControl<Label>("lblTitle");
			this.BillType = this.GetControl<HiddenField>("BillType");
			this.BillNumberId = this.GetControl<HiddenField>("BillNumberId");
			this.BtypeArAp = this.GetControl<TextLabel>("BtypeArAp");
			this.UserConfig = this.GetControl<HiddenField>("UserConfig");
			this.ktypeinfo = this.GetControl<HiddenField>("ktypeinfo");
			this.isini = this.GetControl<HiddenField>("isini");
			this.hdnGridReadOnly = this.GetControl<HiddenField>("hdnGridReadOnly");
			this.Checke = this.GetControl<TextLabel>("Checke");
			this.UpdateE = this.GetControl<TextLabel>("UpdateE");
			this.FlowPanelParent = this.GetControl<VPanel>("FlowPanelParent");
			this.FlowPanel = this.GetControl<FlowPanel>("FlowPanel");
			this.BillDate = this.GetControl<DateEdit>("BillDate");
			this.BillCode = this.GetControl<TextEdit>("BillCode");
			this.Employee = this.GetControl<XWSelectorEdit>("Employee");
			this.Department = this.GetControl<XWSelectorEdit>("Department");
			this.Subsite = this.GetControl<XWSelectorEdit>("Subsite");
			this.Stock = this.GetControl<XWSelectorEdit>("Stock");
			this.Comment = this.GetControl<XWSelectorEdit>("Comment");
			this.pnlList = this.GetControl<VPanel>("pnlList");
			this.customPanel = this.GetControl<VPanel>("customPanel");
			this.Grid = this.GetControl<FXGrid>("Grid");
			// These grid columns, and the report action looked up further down, are kept as locals
			// rather than fields because they are needed here only to attach handlers. Their
			// lookup names embed the grid's name together with the column name.
			XWSelectorColumn selectorColumn1 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
			XWSelectorColumn selectorColumn2 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
			TextColumn textColumn1 = this.GetControl<TextColumn>("__卍Grid卍textColumn1");
			XWSelectorColumn selectorColumn3 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
			XWSelectorColumn selectorColumn4 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn4");
			XWNumberColumn numberColumn1 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn1");
			XWSelectorColumn selectorColumn5 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn5");
			RowDeleteColumn rowDeleteColumn1 = this.GetControl<RowDeleteColumn>("__卍Grid卍rowDeleteColumn1");
			this.SerialPanel = this.GetControl<ExpandablePageControl>("SerialPanel");
			this.SerialPanelRun = this.GetControl<Run>("SerialPanelRun");
			this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
			this.acReport = this.GetControl<ReportAction>("acReport");
			this.SerialPrint = this.GetControl<XWPrintButton>("SerialPrint");
			// This second report action serves the serial print path; its master-data and
			// detail-list handlers are attached below, separately from acReport's.
			ReportAction reportAction1 = this.GetControl<ReportAction>("__reportAction1");
			this.SerialPrintNum = this.GetControl<DropDownEdit>("SerialPrintNum");
			this.LoadBill = this.GetControl<Button>("LoadBill");
			this.OrderBill = this.GetControl<Button>("OrderBill");
			this.LoadDraft = this.GetControl<Button>("LoadDraft");
			this.VaildataDraft = this.GetControl<Button>("VaildataDraft");
			this.btnQueryBill = this.GetControl<Button>("btnQueryBill");
			this.btnClose = this.GetControl<CloseButton>("btnClose");
			// This is an explicit C# cast, so it throws InvalidCastException if Action holds any
			// other type, and no handler gets attached.
			StockUPShelvesAction action = (StockUPShelvesAction) this.Action;
			// The date, code, department, grid Change and comment-enter paths do not share one
			// handler: date, code, department and grid Change all go to doDataChange, while
			// employee, subsite, stock and comment each get their own change handler.
			this.BillDate.Change += new System.EventHandler(action.doDataChange);
			this.BillCode.Change += new System.EventHandler(action.doDataChange);
			this.Employee.Change += new System.EventHandler(action.doEtypeChange);
			this.Department.Change += new System.EventHandler(action.doDataChange);
			this.Subsite.Change += new System.EventHandler(action.doStypeChange);
			this.Stock.Change += new System.EventHandler(action.doKtypeChange);
			// The comment selector raises two events, a value change and an Enter key press, each
			// routed to a different handler.
			this.Comment.Change += new System.EventHandler(action.doComDataChange);
			this.Comment.EnterPress += new System.EventHandler<EnterPressEventArgs>(action.doComEnterPress);
			// Grid events cover the whole row life cycle: after data binding, creating a record,
			// starting a cell edit, and selection about to change.
			this.Grid.AfterDataBind += new System.EventHandler(action.doGridDataBind);
			this.Grid.NewRecord += new System.EventHandler<DataGridNewRecordEventArgs>(action.doNewRecord);
			this.Grid.CellBeginEdit += new System.EventHandler<DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
			this.Grid.SelectionBeforeChanged += new System.EventHandler(action.doSelectionBeforeChanged);
			// Double-clicking a row and changing the selection both lead to serial handling: the
			// first calls doDisplayRowSerial and the second calls doLoadSerial.
			this.Grid.RowDoubleClick += new System.EventHandler(action.doDisplayRowSerial);
			this.Grid.Change += new System.EventHandler(action.doDataChange);
			this.Grid.SelectionChanged += new System.EventHandler(action.doLoadSerial);
			// The first two selector columns share doPtypeChange, so that handler receives changes
			// from either column through its ColumnChangeEventArgs.
			selectorColumn1.Change += new System.EventHandler<ColumnChangeEventArgs>(action.doPtypeChange);
			selectorColumn2.Change += new System.EventHandler<ColumnChangeEventArgs>(action.doPtypeChange);
			textColumn1.Change += new System.EventHandler<ColumnChangeEventArgs>(action.doGoodsNumberChange);
			selectorColumn3.Change += new System.EventHandler<ColumnChangeEventArgs>(action.doItemChange);
			// The fourth selector column sends both its shortcut key and its double-click to
			// doViewOutSerial, and fills its cell text through doGetSNDisplayText.
			selectorColumn4.ShortcutPress += new System.EventHandler<SelectorShortcutPressEventArgs>(action.doViewOutSerial);
			selectorColumn4.GetDisplayText += new System.EventHandler<ColumnGetDisplayTextEventArgs>(action.doGetSNDisplayText);
			selectorColumn4.DoubleClick += new System.EventHandler<SelectorDoubleClickEventArgs>(action.doViewOutSerial);
			// Quantity edits in the number column and edits in the fifth selector column each go
			// to their own handler.
			numberColumn1.Change += new System.EventHandler<ColumnChangeEventArgs>(action.doQtyChange);
			selectorColumn5.Change += new System.EventHandler<ColumnChangeEventArgs>(action.doCargoInfoChange);
			// The row-delete column's click goes to onRowDelete with the row-delete event args.
			rowDeleteColumn1.Click += new System.EventHandler<RowDeleteColumnClickEventArgs>(action.onRowDelete);
			// acReport gets its master data and detail list from the bill handlers, while the
			// second report action, hooked up on the following lines, uses the serial handlers.
			this.acReport.InitDetailList += new System.EventHandler<ReportInitDetailListEventArgs>(action.doInitReportDetailList);
			this.acReport.GetMasterData += new System.EventHandler<ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
			reportAction1.GetMasterData += new System.EventHandler<ReportGetMasterDataEventArgs>(action.doGetSerialReportMasterData);
			reportAction1.InitDetailList += new System.EventHandler<ReportInitDetailListEventArgs>(action.doInitSerialReportDetailList);
			// The button names do not match their handlers one for one: LoadBill calls
			// ImportBuyBill, OrderBill calls OrderGrid, and btnQueryBill calls doFinishBill.
			this.LoadBill.Click += new System.EventHandler(action.ImportBuyBill);
			this.OrderBill.Click += new System.EventHandler(action.OrderGrid);
			this.LoadDraft.Click += new System.EventHandler(action.doLoadDraft);
			this.VaildataDraft.Click += new System.EventHandler(action.doVaildata);
			this.btnQueryBill.Click += new System.EventHandler(action.doFinishBill);
        }
    }
}
