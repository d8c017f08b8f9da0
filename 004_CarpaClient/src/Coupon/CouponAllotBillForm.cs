/*
 * Connects the coupon allot bill's header fields, detail grid, coupon panel, print buttons and
 * save buttons to a CouponAllotBillAction. InitializeAction stores each named control in a field
 * and gets the grid's three selector columns and two report actions as locals. It then routes
 * every header change, grid event, report callback and button click to the action. The action
 * therefore receives all edits and printing requests, while this form only holds references.
 */
using System.Windows.Browser;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using System.Windows;
using System;

namespace CarpaClient.Coupon {
public class CouponAllotBillForm: Form
{
#region Code Region: CodeDOMControls
	#region Form Body
	internal HiddenField BillNumberId;
	internal HiddenField BillType;
	internal HiddenField hdnGridReadOnly;
	internal HiddenField UserConfig;
	internal TextLabel Maker;
	internal TextLabel UpdateE;
	internal TextLabel Checker;
	internal TextLabel Tallyer;
	internal VPanel FlowPanelParent;
	internal FlowPanel FlowPanel;
	internal DateEdit BillDate;
	internal TextEdit BillCode;
	internal XWSelectorEdit Subsite;
	internal XWSelectorEdit Employee;
	internal XWSelectorEdit Department;
	internal XWSelectorEdit StockOut;
	internal XWSelectorEdit StockIn;
	internal XWSelectorEdit Explain;
	internal XWSelectorEdit Comment;
	internal XWGrid Grid;
	internal ExpandablePageControl CouponPanel;
	internal Run CouponPanelRun;
	internal XWPrintButton btnPrint;
	internal XWPrintButton SerialPrint;
	internal Button LoadAuditBill;
	internal Button LoadDraft;
	internal Button VaildataDraft;
	internal Button VaildataSave;
	internal CloseButton btnClose;
	#endregion
	protected override void InitializeAction()
	{
		this.BillNumberId = base.GetControl<HiddenField>("BillNumberId");
		this.BillType = base.GetControl<HiddenField>("BillType");
		this.hdnGridReadOnly = base.GetControl<HiddenField>("hdnGridReadOnly");
		this.UserConfig = base.GetControl<HiddenField>("UserConfig");
		this.Maker = base.GetControl<TextLabel>("Maker");
		this.UpdateE = base.GetControl<TextLabel>("UpdateE");
		this.Checker = base.GetControl<TextLabel>("Checker");
		this.Tallyer = base.GetControl<TextLabel>("Tallyer");
		this.FlowPanelParent = base.GetControl<VPanel>("FlowPanelParent");
		this.FlowPanel = base.GetControl<FlowPanel>("FlowPanel");
		this.BillDate = base.GetControl<DateEdit>("BillDate");
		this.BillCode = base.GetControl<TextEdit>("BillCode");
		this.Subsite = base.GetControl<XWSelectorEdit>("Subsite");
		this.Employee = base.GetControl<XWSelectorEdit>("Employee");
		this.Department = base.GetControl<XWSelectorEdit>("Department");
		this.StockOut = base.GetControl<XWSelectorEdit>("StockOut");
		this.StockIn = base.GetControl<XWSelectorEdit>("StockIn");
		this.Explain = base.GetControl<XWSelectorEdit>("Explain");
		this.Comment = base.GetControl<XWSelectorEdit>("Comment");
		this.Grid = base.GetControl<XWGrid>("Grid");
		// The three grid columns are found by keys that embed the grid name Grid. The first column
		// only supplies display text, and the other two share one change handler.
		XWSelectorColumn cSelectorColumn1 = base.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
		XWSelectorColumn cSelectorColumn2 = base.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
		XWSelectorColumn cSelectorColumn3 = base.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
		this.CouponPanel = base.GetControl<ExpandablePageControl>("CouponPanel");
		this.CouponPanelRun = base.GetControl<Run>("CouponPanelRun");
		this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
		// Each print button has its own ReportAction, fetched right after it. The first report
		// prints the bill and the second prints the coupon data, as their handler names show.
		ReportAction cReportAction1 = base.GetControl<ReportAction>("__reportAction1");
		this.SerialPrint = base.GetControl<XWPrintButton>("SerialPrint");
		ReportAction cReportAction2 = base.GetControl<ReportAction>("__reportAction2");
		this.LoadAuditBill = base.GetControl<Button>("LoadAuditBill");
		this.LoadDraft = base.GetControl<Button>("LoadDraft");
		this.VaildataDraft = base.GetControl<Button>("VaildataDraft");
		this.VaildataSave = base.GetControl<Button>("VaildataSave");
		this.btnClose = base.GetControl<CloseButton>("btnClose");
		CouponAllotBillAction action = (CouponAllotBillAction)Action; 
		// These header hooks are set only after every control has been fetched above, so a handler
		// that reads another field never finds it unassigned.
		this.BillDate.Change += new EventHandler(action.doBillDateChange);
		this.Subsite.Change += new EventHandler(action.doStypeChange);
		this.Employee.Change += new EventHandler(action.doEtypeChange);
		// The out and in stock selectors share doKtypeChange, so that handler serves both fields.
		this.StockOut.Change += new EventHandler(action.doKtypeChange);
		this.StockIn.Change += new EventHandler(action.doKtypeChange);
		this.Explain.Change += new EventHandler(action.doExpDataChange);
		// Explain and Comment each take both a Change and an EnterPress handler, so a value
		// committed with Enter reaches the action by two events.
		this.Explain.EnterPress += new EventHandler<EnterPressEventArgs>(action.doExpEnterPress);
		this.Comment.Change += new EventHandler(action.doComDataChange);
		this.Comment.EnterPress += new EventHandler<EnterPressEventArgs>(action.doComEnterPress);
		Grid.RowDoubleClick += new EventHandler(action.doDisplayRowSerial);
		// Changing the selected grid row runs DoLoadCoupon, which ties the coupon panel to the
		// current row, while a double-click shows that row's serial numbers.
		Grid.SelectionChanged += new EventHandler(action.DoLoadCoupon);
		Grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(action.doCellBeginEdit);
		cSelectorColumn1.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.DoGetCouponCodeDisplayText);
		cSelectorColumn2.Change += new EventHandler<ColumnChangeEventArgs>(action.doCouponChange);
		cSelectorColumn3.Change += new EventHandler<ColumnChangeEventArgs>(action.doCouponChange);
		// For each report, GetMasterData and InitDetailList are separate callbacks, one for the
		// header data and one for the detail rows.
		cReportAction1.InitDetailList += new EventHandler<ReportInitDetailListEventArgs>(action.doInitReportDetailList);
		cReportAction1.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
		cReportAction2.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(action.doGetCouponReportMasterData);
		cReportAction2.InitDetailList += new EventHandler<ReportInitDetailListEventArgs>(action.doInitCouponReportDetailList);
		LoadAuditBill.Click += new EventHandler(action.doLoadAuditBill);
		LoadDraft.Click += new EventHandler(action.doLoadDraft);
		// The draft and save buttons run the same doVaildata, which must tell the two buttons
		// apart by the event's sender if their behaviour differs.
		VaildataDraft.Click += new EventHandler(action.doVaildata);
		VaildataSave.Click += new EventHandler(action.doVaildata);
	}
	#endregion
}
}
