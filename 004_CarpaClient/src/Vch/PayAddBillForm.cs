/*
 * Binds a payment bill entry form to PayAddBillAction. InitializeAction looks up every control by
 * name, mostly into fields, with three grid number columns kept only in locals. It then subscribes
 * form, menu, header, grid and toolbar events to the action. Several controls share one handler,
 * such as doDataChange and doVaildata. All lookups finish before any subscription, so every field
 * read by a += is already assigned.
 */
#pragma warning disable 108, 114
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using Widgets = Galbenia.Windows.Controls;
#nullable disable
namespace CarpaClient.Vch;

public class PayAddBillForm : Form
{
	internal Label lblTitle;

	internal HiddenField BillType;

	internal HiddenField BillNumberId;

	internal HiddenField CheckIndex;

	internal HiddenField hdnGridReadOnly;

	internal HiddenField PrintOrder;

	internal HiddenField PrintDraft;

	internal HiddenField UserConfig;

	internal HiddenField isini;

	internal TextLabel Checke;

	internal TextLabel Checker;

	internal TextLabel UpdateE;

	internal TextLabel Tallyer;

	internal XWMenuButton BillAssistant;

	internal PopupMenu pmDropDown;

	internal MenuItem ShowHeadDetail;

	internal MenuItem modifyBill;

	internal MenuItem RedWord;

	internal MenuItem btnBillLog;

	internal MenuItem btnUpFile;

	internal MenuItem btnPrintRecord;

	internal MenuItem btnAddPrintCount;

	internal MenuItem btnBillCustom;

	internal MenuItem btnSendMessage;

	internal VPanel FlowPanelParent;

	internal FlowPanel FlowPanel;

	internal DateEdit BillDate;

	internal TextEdit BillCode;

	internal XWSelectorEdit Employee;

	internal XWSelectorEdit Subsite;

	internal XWSelectorEdit Department;

	internal DropDownEdit Currency;

	internal NumberEdit ExchangeRate;

	internal XWSelectorEdit Explain;

	internal XWSelectorEdit Comment;

	internal XWSelectorEdit Atypeid1CanSelect;

	internal NumberEdit ChargeOffTotal;

	internal NumberEdit NChargeOffTotal;

	internal VPanel pnlList;

	internal VPanel customPanel;

	internal FXGrid Grid;

	internal DropDownEdit UserCodeOrFullName;

	internal TextEdit QueryFilter;

	internal Button QueryPtype;

	internal Button auditBill;

	internal XWPrintButton btnPrint;

	internal ReportAction acReport;

	internal Button auditBillProcess;

	internal Button LoadAuditBill;

	internal Button LoadDraft;

	internal Button VaildataDraft;

	internal Button VaildataSave;

	internal Button btnQueryAtype;

	internal CloseButton btnClose;

	internal Button Import;

	[DebuggerNonUserCode]
	protected override void InitializeAction()
	{
		// The hidden fields and the labels Checke, Checker, UpdateE and Tallyer get no handlers in
		// this method.
		lblTitle = GetControl<Label>("lblTitle");
		BillType = GetControl<HiddenField>("BillType");
		BillNumberId = GetControl<HiddenField>("BillNumberId");
		CheckIndex = GetControl<HiddenField>("CheckIndex");
		hdnGridReadOnly = GetControl<HiddenField>("hdnGridReadOnly");
		PrintOrder = GetControl<HiddenField>("PrintOrder");
		PrintDraft = GetControl<HiddenField>("PrintDraft");
		UserConfig = GetControl<HiddenField>("UserConfig");
		isini = GetControl<HiddenField>("isini");
		Checke = GetControl<TextLabel>("Checke");
		Checker = GetControl<TextLabel>("Checker");
		UpdateE = GetControl<TextLabel>("UpdateE");
		Tallyer = GetControl<TextLabel>("Tallyer");
		// BillAssistant and pmDropDown are fetched but not subscribed; each menu item after them
		// is fetched on its own and has its Click bound separately.
		BillAssistant = GetControl<XWMenuButton>("BillAssistant");
		pmDropDown = GetControl<PopupMenu>("pmDropDown");
		ShowHeadDetail = GetControl<MenuItem>("ShowHeadDetail");
		modifyBill = GetControl<MenuItem>("modifyBill");
		RedWord = GetControl<MenuItem>("RedWord");
		btnBillLog = GetControl<MenuItem>("btnBillLog");
		btnUpFile = GetControl<MenuItem>("btnUpFile");
		btnPrintRecord = GetControl<MenuItem>("btnPrintRecord");
		btnAddPrintCount = GetControl<MenuItem>("btnAddPrintCount");
		btnBillCustom = GetControl<MenuItem>("btnBillCustom");
		btnSendMessage = GetControl<MenuItem>("btnSendMessage");
		FlowPanelParent = GetControl<VPanel>("FlowPanelParent");
		FlowPanel = GetControl<FlowPanel>("FlowPanel");
		BillDate = GetControl<DateEdit>("BillDate");
		BillCode = GetControl<TextEdit>("BillCode");
		Employee = GetControl<XWSelectorEdit>("Employee");
		Subsite = GetControl<XWSelectorEdit>("Subsite");
		Department = GetControl<XWSelectorEdit>("Department");
		Currency = GetControl<DropDownEdit>("Currency");
		ExchangeRate = GetControl<NumberEdit>("ExchangeRate");
		Explain = GetControl<XWSelectorEdit>("Explain");
		Comment = GetControl<XWSelectorEdit>("Comment");
		Atypeid1CanSelect = GetControl<XWSelectorEdit>("Atypeid1CanSelect");
		ChargeOffTotal = GetControl<NumberEdit>("ChargeOffTotal");
		NChargeOffTotal = GetControl<NumberEdit>("NChargeOffTotal");
		pnlList = GetControl<VPanel>("pnlList");
		customPanel = GetControl<VPanel>("customPanel");
		Grid = GetControl<FXGrid>("Grid");
		// These three columns are found by their own control names and kept in locals; their
		// Change events are the only link this method leaves to them.
		XWNumberColumn nTotalColumn = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn1");
		XWNumberColumn totalColumn = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn2");
		XWNumberColumn nCompleteTotalColumn = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn3");
		UserCodeOrFullName = GetControl<DropDownEdit>("UserCodeOrFullName");
		QueryFilter = GetControl<TextEdit>("QueryFilter");
		QueryPtype = GetControl<Button>("QueryPtype");
		auditBill = GetControl<Button>("auditBill");
		btnPrint = GetControl<XWPrintButton>("btnPrint");
		acReport = GetControl<ReportAction>("acReport");
		auditBillProcess = GetControl<Button>("auditBillProcess");
		LoadAuditBill = GetControl<Button>("LoadAuditBill");
		LoadDraft = GetControl<Button>("LoadDraft");
		VaildataDraft = GetControl<Button>("VaildataDraft");
		VaildataSave = GetControl<Button>("VaildataSave");
		btnQueryAtype = GetControl<Button>("btnQueryAtype");
		btnClose = GetControl<CloseButton>("btnClose");
		Import = GetControl<Button>("Import");
		// The cast throws InvalidCastException if base.Action is of another type; then none of the
		// subscriptions below are made, though all lookups above have run.
		PayAddBillAction payAddBillAction = (PayAddBillAction)base.Action;
		// These are subscribed on base, so they fire for the form itself rather than for any one
		// control.
		base.Change += payAddBillAction.doFormChange;
		base.Closing += payAddBillAction.doFormClose;
		base.Loaded += payAddBillAction.OnLoaded;
		ShowHeadDetail.Click += payAddBillAction.doShowHeadDetail;
		modifyBill.Click += payAddBillAction.doModiBill;
		RedWord.Click += payAddBillAction.doRedWord;
		btnBillLog.Click += payAddBillAction.dobtnBillLog;
		btnUpFile.Click += payAddBillAction.DoUpFile;
		btnPrintRecord.Click += payAddBillAction.dobtnPrintRecord;
		btnAddPrintCount.Click += payAddBillAction.doAddPrintCount;
		btnBillCustom.Click += payAddBillAction.doBillCustom;
		btnSendMessage.Click += payAddBillAction.doSendMessage;
		// doDataChange is shared by BillDate, BillCode, Department and the Grid's Change, so
		// editing it affects all four, while Employee and Subsite have their own handlers.
		BillDate.Change += payAddBillAction.doDataChange;
		BillCode.Change += payAddBillAction.doDataChange;
		Employee.Change += payAddBillAction.doEtypeChange;
		Subsite.Change += payAddBillAction.doStypeChange;
		Department.Change += payAddBillAction.doDataChange;
		Currency.Change += payAddBillAction.CurrencyChange;
		ExchangeRate.Change += payAddBillAction.RateChange;
		// Explain and Comment each take two events, Change for edits and EnterPress for the Enter
		// key, bound to different handlers.
		Explain.Change += payAddBillAction.doExpDataChange;
		Explain.EnterPress += payAddBillAction.doExpEnterPress;
		Comment.Change += payAddBillAction.doComDataChange;
		Comment.EnterPress += payAddBillAction.doComEnterPress;
		// Only NChargeOffTotal is subscribed; ChargeOffTotal is fetched but has no handler in this
		// method.
		NChargeOffTotal.Change += payAddBillAction.ChangeChargeOffTotal;
		// New rows, the start of a cell edit and the point before the selection changes each go to
		// their own handler.
		Grid.NewRecord += payAddBillAction.doNewRecord;
		Grid.CellBeginEdit += payAddBillAction.doGridCellBeginEdit;
		Grid.SelectionBeforeChanged += payAddBillAction.doSelectionBeforeChanged;
		Grid.Change += payAddBillAction.doDataChange;
		nTotalColumn.Change += payAddBillAction.NtotalSPChange;
		totalColumn.Change += payAddBillAction.TotalSPChange;
		nCompleteTotalColumn.Change += payAddBillAction.doColumnNCompleteTotalChange;
		// Pressing Enter in QueryFilter and clicking QueryPtype both run doMultQueryPtype.
		QueryFilter.EnterPress += payAddBillAction.doMultQueryPtype;
		QueryPtype.Click += payAddBillAction.doMultQueryPtype;
		auditBill.Click += payAddBillAction.DoChechBill;
		acReport.GetMasterData += payAddBillAction.doGetReportMasterData;
		auditBillProcess.Click += payAddBillAction.DoChechBillProcess;
		LoadAuditBill.Click += payAddBillAction.doLoadAuditBill;
		LoadDraft.Click += payAddBillAction.doLoadDraft;
		// VaildataDraft and VaildataSave share doVaildata, so the same handler runs for both
		// buttons.
		VaildataDraft.Click += payAddBillAction.doVaildata;
		VaildataSave.Click += payAddBillAction.doVaildata;
		btnQueryAtype.Click += payAddBillAction.doQueryAuditAtype;
		// btnPrint and btnClose are fetched but get no handler in this method.
		Import.Click += payAddBillAction.ImportData;
	}
}
