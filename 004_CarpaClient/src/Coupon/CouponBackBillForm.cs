/*
 * Binds a coupon return bill's controls to CouponBackBillAction. InitializeAction looks up the
 * header fields, detail grid columns, coupon panel, totals, print buttons, report actions and
 * command buttons by layout name, then subscribes action handlers to their events. From then on,
 * control is event-driven: header selector changes, grid edits and selection, discount edits,
 * report data requests and button clicks each call into the one action instance. The form itself
 * adds no logic beyond this wiring.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient;

namespace CarpaClient.Coupon
{
	public class CouponBackBillForm : Form
	{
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
		internal XWSelectorEdit Btype;
		internal XWSelectorEdit Denominated;
		internal XWSelectorEdit Employee;
		internal XWSelectorEdit Department;
		internal XWSelectorEdit Stock;
		internal DropDownEdit Currency;
		internal NumberEdit ExchangeRate;
		internal XWSelectorEdit Atypeid1CanSelect;
		/// <summary>
		/// This is a selector edit rather than a text field, so it can raise both the Change and
		/// EnterPress events wired below.
		/// </summary>
		internal XWSelectorEdit Comment;
		internal XWGrid Grid;
		internal ExpandablePageControl CouponPanel;
		internal Run CouponPanelRun;
		internal HiddenField MultAtype;
		internal Button MultAtypeSelect;
		internal XWSelectorEdit Atype;
		internal NumberEdit TotalInmoney;
		internal NumberEdit Preference;
		internal NumberEdit AfterPreference;
		internal XWPrintButton btnPrint;
		internal XWPrintButton SerialPrint;
		internal Button LoadOldBill;
		internal Button LoadAuditBill;
		internal Button btnQueryAtype;
		internal Button LoadDraft;
		internal Button VaildataDraft;
		internal Button VaildataSave;
		internal CloseButton btnClose;

		#region ctor & load event 窗体工作逻辑的入口。

		protected override void InitializeAction()
		{
			// Each lookup string equals its field name and must match a control name in the
			// layout. All lookups run before the subscriptions below, which dereference these
			// fields and would throw on a null field if the order were reversed.
			this.BillNumberId = this.GetControl<HiddenField>("BillNumberId");
			this.BillType = this.GetControl<HiddenField>("BillType");
			this.hdnGridReadOnly = this.GetControl<HiddenField>("hdnGridReadOnly");
			this.UserConfig = this.GetControl<HiddenField>("UserConfig");
			this.Maker = this.GetControl<TextLabel>("Maker");
			this.UpdateE = this.GetControl<TextLabel>("UpdateE");
			this.Checker = this.GetControl<TextLabel>("Checker");
			this.Tallyer = this.GetControl<TextLabel>("Tallyer");
			this.FlowPanelParent = this.GetControl<VPanel>("FlowPanelParent");
			this.FlowPanel = this.GetControl<FlowPanel>("FlowPanel");
			this.BillDate = this.GetControl<DateEdit>("BillDate");
			this.BillCode = this.GetControl<TextEdit>("BillCode");
			this.Subsite = this.GetControl<XWSelectorEdit>("Subsite");
			this.Btype = this.GetControl<XWSelectorEdit>("Btype");
			this.Denominated = this.GetControl<XWSelectorEdit>("Denominated");
			this.Employee = this.GetControl<XWSelectorEdit>("Employee");
			this.Department = this.GetControl<XWSelectorEdit>("Department");
			this.Stock = this.GetControl<XWSelectorEdit>("Stock");
			this.Currency = this.GetControl<DropDownEdit>("Currency");
			this.ExchangeRate = this.GetControl<NumberEdit>("ExchangeRate");
			this.Atypeid1CanSelect = this.GetControl<XWSelectorEdit>("Atypeid1CanSelect");
			this.Comment = this.GetControl<XWSelectorEdit>("Comment");
			this.Grid = this.GetControl<XWGrid>("Grid");
			this.CouponPanel = this.GetControl<ExpandablePageControl>("CouponPanel");
			this.CouponPanelRun = this.GetControl<Run>("CouponPanelRun");
			this.MultAtype = this.GetControl<HiddenField>("MultAtype");
			this.MultAtypeSelect = this.GetControl<Button>("MultAtypeSelect");
			this.Atype = this.GetControl<XWSelectorEdit>("Atype");
			this.TotalInmoney = this.GetControl<NumberEdit>("TotalInmoney");
			this.Preference = this.GetControl<NumberEdit>("Preference");
			this.AfterPreference = this.GetControl<NumberEdit>("AfterPreference");
			this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
			this.SerialPrint = this.GetControl<XWPrintButton>("SerialPrint");
			this.LoadOldBill = this.GetControl<Button>("LoadOldBill");
			this.LoadAuditBill = this.GetControl<Button>("LoadAuditBill");
			this.btnQueryAtype = this.GetControl<Button>("btnQueryAtype");
			this.LoadDraft = this.GetControl<Button>("LoadDraft");
			this.VaildataDraft = this.GetControl<Button>("VaildataDraft");
			this.VaildataSave = this.GetControl<Button>("VaildataSave");
			this.btnClose = this.GetControl<CloseButton>("btnClose");

            // Every subscription casts Action to CouponBackBillAction, so the form only works with
            // that action type; a different one throws InvalidCastException during initialization.
            this.BillDate.Change += new EventHandler(((CouponBackBillAction)this.Action).doBillDateChange);
            this.Subsite.Change += new EventHandler(((CouponBackBillAction)this.Action).doStypeChange);
            // Btype and Denominated share doBtypeChange, so a change in either selector runs the
            // same handler, and only the sender argument tells the two apart.
            this.Btype.Change += new EventHandler(((CouponBackBillAction)this.Action).doBtypeChange);
			this.Denominated.Change += new EventHandler(((CouponBackBillAction)this.Action).doBtypeChange);
            this.Employee.Change += new EventHandler(((CouponBackBillAction)this.Action).doEtypeChange);
            this.Stock.Change += new EventHandler(((CouponBackBillAction)this.Action).doKtypeChange);
            // Comment gets two handlers: Change for a new value, and EnterPress for the Enter key,
            // which carries EnterPressEventArgs.
            this.Comment.Change += new EventHandler(((CouponBackBillAction)this.Action).doComDataChange);
            this.Comment.EnterPress += new EventHandler<EnterPressEventArgs>(((CouponBackBillAction)this.Action).doComEnterPress);
            
            // These are grid-level events: summary recalculation, row double-click, selection
            // change (which calls DoLoadCoupon) and the start of a cell edit, which passes
            // DataGridCellBeginEditEventArgs.
            this.Grid.SummaryChanged += new EventHandler(((CouponBackBillAction)this.Action).doSummaryChanged);
            this.Grid.RowDoubleClick += new EventHandler(((CouponBackBillAction)this.Action).doDisplayRowSerial);
			this.Grid.SelectionChanged += new EventHandler(((CouponBackBillAction)this.Action).DoLoadCoupon);
			this.Grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(((CouponBackBillAction)this.Action).DoCellBeginEdit);
			// Grid columns have no fields; they are fetched by composite names that embed the
			// grid's name, so these strings must match the layout exactly. Column 1 only supplies
			// display text through DoGetCouponCodeDisplayText.
			this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn1").GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(((CouponBackBillAction)this.Action).DoGetCouponCodeDisplayText);
			// Selector columns 2 and 3 both route to doCouponChange.
			this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn2").Change += new EventHandler<ColumnChangeEventArgs>(((CouponBackBillAction)this.Action).doCouponChange);
			this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn3").Change += new EventHandler<ColumnChangeEventArgs>(((CouponBackBillAction)this.Action).doCouponChange);
			// Each numeric column routes to its own handler: column 1 to doQtyChange, column 2 to
			// doCostPriceChange and column 3 to doCostTotalChange.
			this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn1").Change += new EventHandler<ColumnChangeEventArgs>(((CouponBackBillAction)this.Action).doQtyChange);
			this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn2").Change += new EventHandler<ColumnChangeEventArgs>(((CouponBackBillAction)this.Action).doCostPriceChange);
			this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn3").Change += new EventHandler<ColumnChangeEventArgs>(((CouponBackBillAction)this.Action).doCostTotalChange);

			// MultAtypeSelect reacts to a click, while Atype and Preference react to value
			// changes. TotalInmoney and AfterPreference get no handler here.
			this.MultAtypeSelect.Click += new EventHandler(((CouponBackBillAction)this.Action).doMultAtypeSelect);
            this.Atype.Change += new EventHandler(((CouponBackBillAction)this.Action).doAtypeChange);
            this.Preference.Change += new EventHandler(((CouponBackBillAction)this.Action).doPreferenceChange);
            
            // Two report actions feed printing. __reportAction1 uses doGetReportMasterData and
            // doInitReportDetailList, while __reportAction2 uses the coupon-named pair of
            // handlers.
            this.GetControl<ReportAction>("__reportAction1").InitDetailList += new EventHandler<ReportInitDetailListEventArgs>(((CouponBackBillAction)this.Action).doInitReportDetailList);
            this.GetControl<ReportAction>("__reportAction1").GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(((CouponBackBillAction)this.Action).doGetReportMasterData);
			this.GetControl<ReportAction>("__reportAction2").GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(((CouponBackBillAction)this.Action).doGetCouponReportMasterData);
			this.GetControl<ReportAction>("__reportAction2").InitDetailList += new EventHandler<ReportInitDetailListEventArgs>(((CouponBackBillAction)this.Action).doInitCouponReportDetailList);

            // Each loading or query button has its own handler.
            this.LoadOldBill.Click += new EventHandler(((CouponBackBillAction)this.Action).doOldBill);
            this.LoadAuditBill.Click += new EventHandler(((CouponBackBillAction)this.Action).doLoadAuditBill);
            this.btnQueryAtype.Click += new EventHandler(((CouponBackBillAction)this.Action).doQueryAuditAtype);
            this.LoadDraft.Click += new EventHandler(((CouponBackBillAction)this.Action).doLoadDraft);
            // VaildataDraft and VaildataSave both call doVaildata, so the sender argument is the
            // only thing in the call that identifies which button was clicked.
            this.VaildataDraft.Click += new EventHandler(((CouponBackBillAction)this.Action).doVaildata);
            this.VaildataSave.Click += new EventHandler(((CouponBackBillAction)this.Action).doVaildata);
		}
		#endregion

	}
}
