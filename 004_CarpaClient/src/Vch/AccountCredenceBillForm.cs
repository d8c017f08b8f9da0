/*
 * Binds an entry form's controls to fields by name: eight hidden fields, four text labels, a menu
 * button with a popup of nine items, the header editors, the FXGrid and five of its columns, two
 * labels and a row of buttons. Their events are then routed to AccountCredenceBillAction. This
 * form itself holds no logic; the form's Change, Closing and Loaded events, header edits, grid and
 * column events, menu clicks, button clicks and the report's master-data request all arrive at
 * handlers on that action. Several sources share one handler: BillDate, BillCode, Department and
 * the grid's Change all reach doDataChange, and both validate buttons reach doVaildata.
 */
namespace CarpaClient.Vch
{
	/// <summary>
	/// 财务凭证录入界面
	/// </summary>
	public class AccountCredenceBillForm : Galbenia.Windows.Controls.Form
	{
		/// <summary>
		/// None of the eight hidden fields has a handler here, so the action reads or writes them
		/// directly through these internal fields.
		/// </summary>
		internal Galbenia.Windows.Controls.HiddenField BillType;
		internal Galbenia.Windows.Controls.HiddenField BillNumberId;
		internal Galbenia.Windows.Controls.HiddenField CheckIndex;
		internal Galbenia.Windows.Controls.HiddenField hdnGridReadOnly;
		internal Galbenia.Windows.Controls.HiddenField PrintOrder;
		internal Galbenia.Windows.Controls.HiddenField PrintDraft;
		internal Galbenia.Windows.Controls.HiddenField UserConfig;
		internal Galbenia.Windows.Controls.HiddenField IsAuto;
		/// <summary>
		/// No events are wired to the four text labels.
		/// </summary>
		internal Galbenia.Windows.Controls.TextLabel Checke;
		internal Galbenia.Windows.Controls.TextLabel UpdateE;
		internal Galbenia.Windows.Controls.TextLabel Checker;
		internal Galbenia.Windows.Controls.TextLabel Tallyer;
		/// <summary>
		/// BillAssistant and pmDropDown get no handler. Each of the nine menu items below gets its
		/// own Click handler.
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
		internal Galbenia.Windows.Controls.VPanel FlowPanelParent;
		internal Galbenia.Windows.Controls.FlowPanel FlowPanel;
		internal Galbenia.Windows.Controls.DateEdit BillDate;
		internal Galbenia.Windows.Controls.TextEdit BillCode;
		internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
		internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;
		internal Galbenia.Windows.Controls.XWSelectorEdit Department;
		internal Galbenia.Windows.Controls.DropDownEdit Currency;
		internal Galbenia.Windows.Controls.NumberEdit ExchangeRate;
		internal Galbenia.Windows.Controls.XWSelectorEdit Explain;
		internal Galbenia.Windows.Controls.XWSelectorEdit Comment;
		internal Galbenia.Windows.Controls.VPanel pnlList;
		internal Galbenia.Windows.Controls.VPanel customPanel;
		/// <summary>
		/// Grid is the project's FXGrid type rather than a Galbenia control. Its columns are
		/// fetched separately in InitializeAction and are never stored in fields.
		/// </summary>
		internal CarpaClient.Controls.FXGrid Grid;
		/// <summary>
		/// The two difference labels have no handler here; the action reaches them only through
		/// these fields.
		/// </summary>
		internal Galbenia.Windows.Controls.Label StandardMoneyLenddif;
		internal Galbenia.Windows.Controls.Label StandardMoneyLoandif;
		internal Galbenia.Windows.Controls.Button auditBill;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		/// <summary>
		/// acReport is a ReportAction, not a button. It calls back through GetMasterData instead of
		/// Click.
		/// </summary>
		internal Galbenia.Windows.Controls.ReportAction acReport;
		internal Galbenia.Windows.Controls.Button auditBillProcess;
		internal Galbenia.Windows.Controls.Button LoadAuditBill;
		internal Galbenia.Windows.Controls.Button LoadDraft;
		/// <summary>
		/// VaildataDraft and VaildataSave share the doVaildata handler, so anything that must
		/// differ between them has to be decided inside that handler.
		/// </summary>
		internal Galbenia.Windows.Controls.Button VaildataDraft;
		internal Galbenia.Windows.Controls.Button VaildataSave;
		internal Galbenia.Windows.Controls.Button btnQueryAtype;
		internal Galbenia.Windows.Controls.CloseButton btnClose;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			BillType = GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
			BillNumberId = GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
			CheckIndex = GetControl<Galbenia.Windows.Controls.HiddenField>("CheckIndex");
			hdnGridReadOnly = GetControl<Galbenia.Windows.Controls.HiddenField>("hdnGridReadOnly");
			PrintOrder = GetControl<Galbenia.Windows.Controls.HiddenField>("PrintOrder");
			PrintDraft = GetControl<Galbenia.Windows.Controls.HiddenField>("PrintDraft");
			// The this. qualifier assigns the same field as the plain name would, because no local
			// in this method is named UserConfig.
			this.UserConfig = GetControl<Galbenia.Windows.Controls.HiddenField>("UserConfig");
			IsAuto = GetControl<Galbenia.Windows.Controls.HiddenField>("IsAuto");
			Checke = GetControl<Galbenia.Windows.Controls.TextLabel>("Checke");
			UpdateE = GetControl<Galbenia.Windows.Controls.TextLabel>("UpdateE");
			Checker = GetControl<Galbenia.Windows.Controls.TextLabel>("Checker");
			Tallyer = GetControl<Galbenia.Windows.Controls.TextLabel>("Tallyer");
			BillAssistant = GetControl<Galbenia.Windows.Controls.XWMenuButton>("BillAssistant");
			pmDropDown = GetControl<Galbenia.Windows.Controls.PopupMenu>("pmDropDown");
			ShowHeadDetail = GetControl<Galbenia.Windows.Controls.MenuItem>("ShowHeadDetail");
			modifyBill = GetControl<Galbenia.Windows.Controls.MenuItem>("modifyBill");
			RedWord = GetControl<Galbenia.Windows.Controls.MenuItem>("RedWord");
			btnBillLog = GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillLog");
			btnUpFile = GetControl<Galbenia.Windows.Controls.MenuItem>("btnUpFile");
			btnPrintRecord = GetControl<Galbenia.Windows.Controls.MenuItem>("btnPrintRecord");
			btnAddPrintCount = GetControl<Galbenia.Windows.Controls.MenuItem>("btnAddPrintCount");
			btnBillCustom = GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillCustom");
			btnSendMessage = GetControl<Galbenia.Windows.Controls.MenuItem>("btnSendMessage");
			FlowPanelParent = GetControl<Galbenia.Windows.Controls.VPanel>("FlowPanelParent");
			FlowPanel = GetControl<Galbenia.Windows.Controls.FlowPanel>("FlowPanel");
			BillDate = GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate");
			BillCode = GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
			Employee = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
			Subsite = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
			Department = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Department");
			Currency = GetControl<Galbenia.Windows.Controls.DropDownEdit>("Currency");
			ExchangeRate = GetControl<Galbenia.Windows.Controls.NumberEdit>("ExchangeRate");
			Explain = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
			Comment = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
			pnlList = GetControl<Galbenia.Windows.Controls.VPanel>("pnlList");
			customPanel = GetControl<Galbenia.Windows.Controls.VPanel>("customPanel");
			Grid = GetControl<CarpaClient.Controls.FXGrid>("Grid");
			// The grid's columns are looked up by names that embed the grid's name. They are held
			// only in locals, so this method is the one place where their handlers can be attached
			// or moved.
			Galbenia.Windows.Controls.DropDownColumn accountColumn = GetControl<Galbenia.Windows.Controls.DropDownColumn>("__卍Grid卍dropDownColumn1");
			Galbenia.Windows.Controls.XWNumberColumn debitColumn = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
			Galbenia.Windows.Controls.XWNumberColumn creditColumn = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
			Galbenia.Windows.Controls.XWNumberColumn foreignDebitColumn = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn3");
			Galbenia.Windows.Controls.XWNumberColumn foreignCreditColumn = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn4");
			Galbenia.Windows.Controls.XWDynamicColumn dynamicColumn = GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
			// The lookups after the grid's columns bind the labels and buttons that are declared
			// below Grid.
			StandardMoneyLenddif = GetControl<Galbenia.Windows.Controls.Label>("StandardMoneyLenddif");
			StandardMoneyLoandif = GetControl<Galbenia.Windows.Controls.Label>("StandardMoneyLoandif");
			auditBill = GetControl<Galbenia.Windows.Controls.Button>("auditBill");
			btnPrint = GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			acReport = GetControl<Galbenia.Windows.Controls.ReportAction>("acReport");
			auditBillProcess = GetControl<Galbenia.Windows.Controls.Button>("auditBillProcess");
			LoadAuditBill = GetControl<Galbenia.Windows.Controls.Button>("LoadAuditBill");
			LoadDraft = GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
			VaildataDraft = GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
			VaildataSave = GetControl<Galbenia.Windows.Controls.Button>("VaildataSave");
			btnQueryAtype = GetControl<Galbenia.Windows.Controls.Button>("btnQueryAtype");
			btnClose = GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");

			// Handlers are attached only after every lookup, because each += dereferences a field
			// or local that is assigned above.
			AccountCredenceBillAction action = (AccountCredenceBillAction)Action;
			// The form's own Change, Closing and Loaded events are attached first. Attaching them
			// earlier or later in this method does not change which handler runs for which event.
			Change += action.doFormChange;
			Closing += action.doFormClose;
			Loaded += action.doFormLoaded;
			ShowHeadDetail.Click += action.doShowHeadDetail;
			modifyBill.Click += action.doModiBill;
			RedWord.Click += action.doRedWord;
			btnBillLog.Click += action.dobtnBillLog;
			btnUpFile.Click += action.DoUpFile;
			btnPrintRecord.Click += action.dobtnPrintRecord;
			btnAddPrintCount.Click += action.doAddPrintCount;
			btnBillCustom.Click += action.doBillCustom;
			btnSendMessage.Click += action.doSendMessage;
			// BillDate, BillCode and Department share doDataChange with the grid, while Employee
			// and Subsite each get their own handler. A new header field that needs only the
			// shared reaction can reuse doDataChange.
			BillDate.Change += action.doDataChange;
			BillCode.Change += action.doDataChange;
			Employee.Change += action.doEtypeChange;
			Subsite.Change += action.doStypeChange;
			Department.Change += action.doDataChange;
			Currency.Change += action.CurrencyChange;
			ExchangeRate.Change += action.RateChange;
			// Explain and Comment each take two handlers, one for Change and one for EnterPress,
			// so pressing Enter runs separately from editing the value.
			Explain.Change += action.doExpDataChange;
			Explain.EnterPress += action.doExpEnterPress;
			Comment.Change += action.doComDataChange;
			Comment.EnterPress += action.doComEnterPress;
			// Five grid-level events are wired here; the per-column Change handlers are attached
			// after them.
			Grid.NewRecord += action.doNewRecord;
			Grid.CellBeginEdit += action.doGridCellBeginEdit;
			Grid.SelectionBeforeChanged += action.doSelectionBeforeChanged;
			Grid.Change += action.doDataChange;
			Grid.SummaryChanged += action.doSummaryChanged;
			// Each of the four number columns has its own Change handler, so a new amount column
			// needs its own subscription line here.
			accountColumn.Change += action.doCidChange;
			debitColumn.Change += action.doJTotalChange;
			creditColumn.Change += action.doDTotalChange;
			foreignDebitColumn.Change += action.doChangeNJTotal;
			foreignCreditColumn.Change += action.doChangeNDTotal;
			// The dynamic column's BeforeNotifyConfig goes to the handler by the name it has on
			// this action.
			dynamicColumn.BeforeNotifyConfig += action.SaleBillAction_BeforeNotifyConfig;
			auditBill.Click += action.DoChechBill;
			// The action supplies the report's master data through this callback.
			acReport.GetMasterData += action.doGetReportMasterData;
			auditBillProcess.Click += action.DoChechBillProcess;
			LoadAuditBill.Click += action.doLoadAuditBill;
			LoadDraft.Click += action.doLoadDraft;
			// Both validate buttons are bound to the same handler.
			VaildataDraft.Click += action.doVaildata;
			VaildataSave.Click += action.doVaildata;
			btnQueryAtype.Click += action.doQueryAuditAtype;
		}

		/// <summary>
		/// The constructor is empty; all control binding and event wiring happens in
		/// InitializeAction.
		/// </summary>
		public AccountCredenceBillForm()
		{
		}
	}
}
