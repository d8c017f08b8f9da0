/*
 * Binds the named controls of a bill form to typed fields and routes their events to a
 * VipPlAddMoneyBillAction. InitializeAction looks up each control by its string name and stores
 * most of them in the fields below. It keeps the grid columns and a report action in locals, then
 * casts the form's Action and subscribes the handlers. Other members of this partial class reach
 * the controls through these fields once InitializeAction has run. Every lookup comes before the
 * subscription section, so each handler is attached to a control that has already been fetched.
 */
namespace CarpaClient.QP.Nvip
{
	using System;
	using Carpa;
	using CarpaClient.Controls;
	using Carpa.Collections;
	using Galbenia.Windows.Controls;
	
	public partial class VipPlAddMoneyBillForm : Form
	{
		/// <summary>
		/// Hidden fields hold values that have no visible editor; like every field here, each stays
		/// null until InitializeAction assigns it from the control with the same name.
		/// </summary>
		internal HiddenField BillNumberId;
		internal HiddenField BillType;
		internal HiddenField MultAtype;
		internal HiddenField hdnGridReadOnly;
		internal HiddenField UserConfig;
		internal HiddenField AuditValue;
		internal HiddenField CheckE;
		internal HiddenField IfCheck;
		internal HiddenField dealbtypeid;
		internal TextLabel makebill;
		internal TextLabel Checker;
		/// <summary>
		/// These three editors each get their own Change handler below. The three Sum editors
		/// further down are fetched but get no handler in this file.
		/// </summary>
		internal NumberEdit TotalMoney;
		internal NumberEdit PreperenceMoney;
		internal NumberEdit TotalInMoney;
		/// <summary>
		/// Of BillAssistant, pmDropDown and the two menu items, only the menu items get Click
		/// handlers.
		/// </summary>
		internal XWMenuButton BillAssistant;
		internal PopupMenu pmDropDown;
		internal MenuItem btnPrintRecord;
		internal MenuItem btnSendMessage1;
		internal VPanel FlowPanelParent;
		internal FlowPanel FlowPanel;
		internal DateEdit BillDate;
		internal TextEdit BillCode;
		internal XWSelectorEdit Subsite;
		internal XWSelectorEdit Employee;
		internal XWSelectorEdit Department;
		internal XWSelectorEdit Denominated;
		internal DropDownEdit Currency;
		internal NumberEdit ExchangeRate;
		internal DateLimitEdit AlertDay;
		internal XWSelectorEdit Explain;
		internal XWSelectorEdit Comment;
		internal XWSelectorEdit Atypeid1CanSelect;
		/// <summary>
		/// Only NChargeOffTotal gets a Change handler (ChangeChargeOffTotal); ChargeOffTotal is
		/// stored with none.
		/// </summary>
		internal NumberEdit ChargeOffTotal;
		internal NumberEdit NChargeOffTotal;
		internal VPanel customPanel;
		internal CarpaClient.Controls.FXGrid Grid;
		internal Button MultAtypeSelector;
		internal XWSelectorEdit Atype;
		internal NumberEdit TotalMoneySum;
		internal NumberEdit PreperenceMoneySum;
		internal NumberEdit TotalInMoneySum;
		internal Button auditBill;
		internal Button auditBillProcess;
		internal XWPrintButton btnPrint;
		internal Button LoadAuditBill;
		internal Button LoadDraft;
		internal Button VaildataDraft;
		internal Button VaildataSave;
		internal Button showatype;
		internal CancelButton btnClose;
		
		/// <summary>
		/// With Just My Code on, the debugger treats this method as non-user code and steps over
		/// it, so breakpoints belong in the action handlers it wires.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			// Each GetControl<T> call resolves a control by its name string, so the name and type
			// must match the form's layout. If a lookup yields null, the subscription below throws
			// NullReferenceException.
			this.BillNumberId = this.GetControl<HiddenField>("BillNumberId");
			this.BillType = this.GetControl<HiddenField>("BillType");
			this.MultAtype = this.GetControl<HiddenField>("MultAtype");
			this.hdnGridReadOnly = this.GetControl<HiddenField>("hdnGridReadOnly");
			this.UserConfig = this.GetControl<HiddenField>("UserConfig");
			this.AuditValue = this.GetControl<HiddenField>("AuditValue");
			this.CheckE = this.GetControl<HiddenField>("CheckE");
			this.IfCheck = this.GetControl<HiddenField>("IfCheck");
			this.dealbtypeid = this.GetControl<HiddenField>("dealbtypeid");
			this.makebill = this.GetControl<TextLabel>("makebill");
			this.Checker = this.GetControl<TextLabel>("Checker");
			this.TotalMoney = this.GetControl<NumberEdit>("TotalMoney");
			this.PreperenceMoney = this.GetControl<NumberEdit>("PreperenceMoney");
			this.TotalInMoney = this.GetControl<NumberEdit>("TotalInMoney");
			this.BillAssistant = this.GetControl<XWMenuButton>("BillAssistant");
			this.pmDropDown = this.GetControl<PopupMenu>("pmDropDown");
			this.btnPrintRecord = this.GetControl<MenuItem>("btnPrintRecord");
			this.btnSendMessage1 = this.GetControl<MenuItem>("btnSendMessage1");
			this.FlowPanelParent = this.GetControl<VPanel>("FlowPanelParent");
			this.FlowPanel = this.GetControl<FlowPanel>("FlowPanel");
			this.BillDate = this.GetControl<DateEdit>("BillDate");
			this.BillCode = this.GetControl<TextEdit>("BillCode");
			this.Subsite = this.GetControl<XWSelectorEdit>("Subsite");
			this.Employee = this.GetControl<XWSelectorEdit>("Employee");
			this.Department = this.GetControl<XWSelectorEdit>("Department");
			this.Denominated = this.GetControl<XWSelectorEdit>("Denominated");
			this.Currency = this.GetControl<DropDownEdit>("Currency");
			this.ExchangeRate = this.GetControl<NumberEdit>("ExchangeRate");
			this.AlertDay = this.GetControl<DateLimitEdit>("AlertDay");
			this.Explain = this.GetControl<XWSelectorEdit>("Explain");
			this.Comment = this.GetControl<XWSelectorEdit>("Comment");
			this.Atypeid1CanSelect = this.GetControl<XWSelectorEdit>("Atypeid1CanSelect");
			this.ChargeOffTotal = this.GetControl<NumberEdit>("ChargeOffTotal");
			this.NChargeOffTotal = this.GetControl<NumberEdit>("NChargeOffTotal");
			this.customPanel = this.GetControl<VPanel>("customPanel");
			this.Grid = this.GetControl<CarpaClient.Controls.FXGrid>("Grid");
			// The six grid columns are held in locals, not fields, so no other member of this
			// class can reach them by name; they are fetched here only so handlers can be
			// attached.
			TextColumn __卍Grid卍textColumn1 = this.GetControl<TextColumn>("__卍Grid卍textColumn1");
			XWSelectorColumn __卍Grid卍xWSelectorColumn1 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
			XWNumberColumn __卍Grid卍xWNumberColumn1 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn1");
			XWNumberColumn __卍Grid卍xWNumberColumn2 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn2");
			XWNumberColumn __卍Grid卍xWNumberColumn3 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn3");
			DateColumn __卍Grid卍dateColumn1 = this.GetControl<DateColumn>("__卍Grid卍dateColumn1");
			this.MultAtypeSelector = this.GetControl<Button>("MultAtypeSelector");
			this.Atype = this.GetControl<XWSelectorEdit>("Atype");
			this.TotalMoneySum = this.GetControl<NumberEdit>("TotalMoneySum");
			this.PreperenceMoneySum = this.GetControl<NumberEdit>("PreperenceMoneySum");
			this.TotalInMoneySum = this.GetControl<NumberEdit>("TotalInMoneySum");
			this.auditBill = this.GetControl<Button>("auditBill");
			this.auditBillProcess = this.GetControl<Button>("auditBillProcess");
			this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
			// The report action is likewise local; its one use is the GetMasterData subscription
			// further down.
			ReportAction __reportAction1 = this.GetControl<ReportAction>("__reportAction1");
			this.LoadAuditBill = this.GetControl<Button>("LoadAuditBill");
			this.LoadDraft = this.GetControl<Button>("LoadDraft");
			this.VaildataDraft = this.GetControl<Button>("VaildataDraft");
			this.VaildataSave = this.GetControl<Button>("VaildataSave");
			this.showatype = this.GetControl<Button>("showatype");
			this.btnClose = this.GetControl<CancelButton>("btnClose");
			// The cast requires the form's Action to be a VipPlAddMoneyBillAction; any other type
			// throws InvalidCastException before any handler is attached.
			VipPlAddMoneyBillAction action = ((VipPlAddMoneyBillAction)(this.Action));
			TotalMoney.Change += action.doTotalMoneyChange;
			PreperenceMoney.Change += action.doPreperenceMoneyChange;
			TotalInMoney.Change += action.doTotalInMoneyChange;
			btnPrintRecord.Click += action.dobtnPrintRecord;
			btnSendMessage1.Click += action.doSendMessage;
			// BillDate, BillCode and Department's Change all share doDataChange, so editing that
			// handler affects all three fields.
			BillDate.Change += action.doDataChange;
			BillCode.Change += action.doDataChange;
			Subsite.Change += action.doStypeChange;
			Employee.Change += action.doEtypeChange;
			// Department has two handlers: EnterPress goes to doDepartmentEnterPress and Change
			// goes to the shared doDataChange.
			Department.EnterPress += action.doDepartmentEnterPress;
			Department.Change += action.doDataChange;
			Denominated.Change += action.doBtypeChanged;
			Currency.Change += action.doCurrencyChange;
			Explain.EnterPress += action.doExpEnterPress;
			Comment.EnterPress += action.doComEnterPress;
			NChargeOffTotal.Change += action.ChangeChargeOffTotal;
			Grid.CellBeginEdit += action.doGridCellEdit;
			Grid.SummaryChanged += action.doGridSummaryChanged;
			// Column Change handlers are attached to single columns, separate from the grid-level
			// CellBeginEdit and SummaryChanged above. The selector column also handles ButtonClick
			// and EnterPress.
			__卍Grid卍textColumn1.Change += action.doTxtVipCardCodeChange;
			__卍Grid卍xWSelectorColumn1.ButtonClick += action.doVipCardCodeSelectorInit;
			__卍Grid卍xWSelectorColumn1.EnterPress += action.doVipCardCodeSelectorEnterPress;
			__卍Grid卍xWSelectorColumn1.Change += action.doVipCardDataChange;
			// Each of the three number columns has its own handler, so changing one column's logic
			// leaves the others alone.
			__卍Grid卍xWNumberColumn1.Change += action.doGridChargeMoneyChange;
			__卍Grid卍xWNumberColumn2.Change += action.doGridPreferenceMoneyChange;
			__卍Grid卍xWNumberColumn3.Change += action.doGridTotalMoneyChange;
			__卍Grid卍dateColumn1.Change += action.doVipEndDateChange;
			MultAtypeSelector.Click += action.doMultAtypeSelector;
			Atype.Change += action.doAtypeChanged;
			auditBill.Click += action.DoChechBill;
			auditBillProcess.Click += action.DoChechBillProcess;
			__reportAction1.GetMasterData += action.doGetReportMasterData;
			// The load and validation buttons each go to a distinct handler. VaildataDraft maps to
			// doValidataDraft and VaildataSave to doVaildata; these names must stay exactly as
			// spelled for the binding to compile.
			LoadAuditBill.Click += action.doLoadAuditBill;
			LoadDraft.Click += action.doLoadDraft;
			VaildataDraft.Click += action.doValidataDraft;
			VaildataSave.Click += action.doVaildata;
			// showatype is the last binding; btnClose is fetched above but gets no handler here.
			showatype.Click += action.doQueryAuditAtype;
		}
	}
}
