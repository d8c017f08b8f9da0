/*
 * Wires a bill-entry form to FixedAddBillAction. InitializeAction first looks up every named
 * control: header editors, hidden fields, text labels, menu items, the detail grid and its
 * columns, a report action and the buttons. It stores most of them in internal fields, then casts
 * Action once and subscribes form, menu, editor, grid, column and button events to action methods.
 * Several sources share a handler: doDataChange serves five editors, doVaildata two buttons, and
 * doMultQueryPtype both an Enter key and a button. All lookups finish before the first handler is
 * attached.
 */
using System;
using Galbenia.Windows.Controls;
namespace CarpaClient.Vch
{
	public class FixedAddBillForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.Label lblTitle;
		/// <summary>
		/// These hidden fields have no visible editor, and InitializeAction only looks them up
		/// without attaching a handler to any of them.
		/// </summary>
		internal Galbenia.Windows.Controls.HiddenField BillType;
		internal Galbenia.Windows.Controls.HiddenField BillNumberId;
		internal Galbenia.Windows.Controls.HiddenField CheckIndex;
		internal Galbenia.Windows.Controls.HiddenField hdnGridReadOnly;
		internal Galbenia.Windows.Controls.HiddenField PrintOrder;
		internal Galbenia.Windows.Controls.HiddenField PrintDraft;
		internal Galbenia.Windows.Controls.HiddenField UserConfig;
		/// <summary>
		/// The text labels, like the hidden fields, are fetched but not subscribed to any event.
		/// </summary>
		internal Galbenia.Windows.Controls.TextLabel Checke;
		internal Galbenia.Windows.Controls.TextLabel UpdateE;
		internal Galbenia.Windows.Controls.TextLabel Checker;
		internal Galbenia.Windows.Controls.TextLabel Tallyer;
		/// <summary>
		/// BillAssistant and pmDropDown are fetched on their own. The menu items below get their
		/// Click handlers one by one, and nothing here links them to the menu button.
		/// </summary>
		internal Galbenia.Windows.Controls.XWMenuButton BillAssistant;
		internal Galbenia.Windows.Controls.PopupMenu pmDropDown;
		/// <summary>
		/// Each of the ten menu items from ShowBalance to btnSendMessage gets exactly one Click
		/// handler, and no two share a handler.
		/// </summary>
		internal Galbenia.Windows.Controls.MenuItem ShowBalance;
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
		/// Among the header editors, BillDate, BillCode and Department share doDataChange with
		/// Atype and TotalInmoney. Subsite, Btype, Employee, Currency and AssetBusinessTypeSelect
		/// each report to their own change handler.
		/// </summary>
		internal Galbenia.Windows.Controls.DateEdit BillDate;
		internal Galbenia.Windows.Controls.TextEdit BillCode;
		internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;
		internal Galbenia.Windows.Controls.XWSelectorEdit Btype;
		internal Galbenia.Windows.Controls.XWSelectorEdit Denominated;
		internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
		internal Galbenia.Windows.Controls.DropDownEdit Currency;
		internal Galbenia.Windows.Controls.TextEdit ExchangeRate;
		internal Galbenia.Windows.Controls.XWSelectorEdit AssetBusinessTypeSelect;
		internal Galbenia.Windows.Controls.DateLimitEdit AlertDay;
		internal Galbenia.Windows.Controls.NumberEdit CompleteTotal;
		internal Galbenia.Windows.Controls.NumberEdit NCompleteTotal;
		internal Galbenia.Windows.Controls.XWSelectorEdit Department;
		/// <summary>
		/// Explain and Comment each have two handlers, one on Change and one on EnterPress, so
		/// editing the value and pressing Enter reach different action methods.
		/// </summary>
		internal Galbenia.Windows.Controls.XWSelectorEdit Explain;
		internal Galbenia.Windows.Controls.XWSelectorEdit Comment;
		internal Galbenia.Windows.Controls.XWSelectorEdit Atypeid1CanSelect;
		internal Galbenia.Windows.Controls.VPanel pnlList;
		internal Galbenia.Windows.Controls.VPanel customPanel;
		/// <summary>
		/// Only the detail grid is kept in a field. Its five number columns and its dynamic column
		/// are resolved by name into locals inside InitializeAction.
		/// </summary>
		internal Galbenia.Windows.Controls.XWGrid Grid;
		internal Galbenia.Windows.Controls.XWSelectorEdit Atype;
		internal Galbenia.Windows.Controls.NumberEdit TotalInmoney;
		internal Galbenia.Windows.Controls.DropDownEdit UserCodeOrFullName;
		internal Galbenia.Windows.Controls.TextEdit QueryFilter;
		internal Galbenia.Windows.Controls.Button QueryPtype;
		internal Galbenia.Windows.Controls.Button auditBill;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		internal Galbenia.Windows.Controls.Button auditBillProcess;
		internal Galbenia.Windows.Controls.Button Import;
		internal Galbenia.Windows.Controls.Button LoadAuditBill;
		internal Galbenia.Windows.Controls.Button LoadDraft;
		internal Galbenia.Windows.Controls.Button VaildataDraft;
		internal Galbenia.Windows.Controls.Button VaildataSave;
		internal Galbenia.Windows.Controls.Button btnQueryAtype;
		internal Galbenia.Windows.Controls.CloseButton btnClose;

		/// <summary>
		/// DebuggerNonUserCode makes the debugger step over this long wiring method, so breakpoints
		/// belong in the FixedAddBillAction handlers. Running it twice would attach every handler
		/// twice.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			lblTitle = base.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
			BillType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
			BillNumberId = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
			CheckIndex = base.GetControl<Galbenia.Windows.Controls.HiddenField>("CheckIndex");
			hdnGridReadOnly = base.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnGridReadOnly");
			PrintOrder = base.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintOrder");
			PrintDraft = base.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintDraft");
			UserConfig = base.GetControl<Galbenia.Windows.Controls.HiddenField>("UserConfig");
			Checke = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Checke");
			UpdateE = base.GetControl<Galbenia.Windows.Controls.TextLabel>("UpdateE");
			Checker = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Checker");
			Tallyer = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Tallyer");
			BillAssistant = base.GetControl<Galbenia.Windows.Controls.XWMenuButton>("BillAssistant");
			pmDropDown = base.GetControl<Galbenia.Windows.Controls.PopupMenu>("pmDropDown");
			ShowBalance = base.GetControl<Galbenia.Windows.Controls.MenuItem>("ShowBalance");
			ShowHeadDetail = base.GetControl<Galbenia.Windows.Controls.MenuItem>("ShowHeadDetail");
			modifyBill = base.GetControl<Galbenia.Windows.Controls.MenuItem>("modifyBill");
			RedWord = base.GetControl<Galbenia.Windows.Controls.MenuItem>("RedWord");
			btnBillLog = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillLog");
			btnUpFile = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnUpFile");
			btnPrintRecord = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnPrintRecord");
			btnAddPrintCount = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnAddPrintCount");
			btnBillCustom = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillCustom");
			btnSendMessage = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnSendMessage");
			BillDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate");
			BillCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
			Subsite = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
			Btype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Btype");
			Denominated = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Denominated");
			Employee = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
			Currency = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Currency");
			ExchangeRate = base.GetControl<Galbenia.Windows.Controls.TextEdit>("ExchangeRate");
			AssetBusinessTypeSelect = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("AssetBusinessTypeSelect");
			AlertDay = base.GetControl<Galbenia.Windows.Controls.DateLimitEdit>("AlertDay");
			CompleteTotal = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("CompleteTotal");
			NCompleteTotal = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("NCompleteTotal");
			Department = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Department");
			Explain = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
			Comment = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
			Atypeid1CanSelect = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Atypeid1CanSelect");
			pnlList = base.GetControl<Galbenia.Windows.Controls.VPanel>("pnlList");
			customPanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("customPanel");
			Grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid");
			// The five number columns differ only in their lookup suffix, 1 to 5. Each is paired
			// below with a different change handler: NtotalChange, TotalChange, doTaxChange,
			// NtaxtotalChange and TaxtotalChange. Swapping two keys would swap which handler
			// answers which column.
			XWNumberColumn xWNumberColumn = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
			XWNumberColumn xWNumberColumn2 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
			XWNumberColumn xWNumberColumn3 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn3");
			XWNumberColumn xWNumberColumn4 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn4");
			XWNumberColumn xWNumberColumn5 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn5");
			// The dynamic column's BeforeNotifyConfig event is answered by
			// SaleBillAction_BeforeNotifyConfig, a method on FixedAddBillAction.
			XWDynamicColumn xWDynamicColumn = base.GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
			Atype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Atype");
			TotalInmoney = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("TotalInmoney");
			UserCodeOrFullName = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("UserCodeOrFullName");
			QueryFilter = base.GetControl<Galbenia.Windows.Controls.TextEdit>("QueryFilter");
			QueryPtype = base.GetControl<Galbenia.Windows.Controls.Button>("QueryPtype");
			auditBill = base.GetControl<Galbenia.Windows.Controls.Button>("auditBill");
			btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			// Like the grid columns, the report action is kept only in a local. Its single
			// subscription below routes GetMasterData to doGetReportMasterData.
			ReportAction reportAction = base.GetControl<Galbenia.Windows.Controls.ReportAction>("__reportAction1");
			auditBillProcess = base.GetControl<Galbenia.Windows.Controls.Button>("auditBillProcess");
			Import = base.GetControl<Galbenia.Windows.Controls.Button>("Import");
			LoadAuditBill = base.GetControl<Galbenia.Windows.Controls.Button>("LoadAuditBill");
			LoadDraft = base.GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
			VaildataDraft = base.GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
			VaildataSave = base.GetControl<Galbenia.Windows.Controls.Button>("VaildataSave");
			btnQueryAtype = base.GetControl<Galbenia.Windows.Controls.Button>("btnQueryAtype");
			btnClose = base.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
			// Every lookup above has finished before this cast, so each field is set by the time
			// any handler attached below can run. If Action is another type, InvalidCastException
			// is thrown here and the form is left with no handlers at all.
			FixedAddBillAction formAction = (FixedAddBillAction)Action;
			// The form-level events come first: Change, Closing and Loaded each go to a separate
			// action method. Loaded is written without this., but it is the same form's event.
			this.Change += formAction.doFormChange;
			this.Closing += formAction.doFormClose;
			Loaded += formAction.doFormLoaded;
			ShowBalance.Click += formAction.doShowBalance;
			ShowHeadDetail.Click += formAction.doShowHeadDetail;
			modifyBill.Click += formAction.doModiBill;
			RedWord.Click += formAction.doRedWord;
			btnBillLog.Click += formAction.dobtnBillLog;
			btnUpFile.Click += formAction.DoUpFile;
			btnPrintRecord.Click += formAction.dobtnPrintRecord;
			btnAddPrintCount.Click += formAction.doAddPrintCount;
			btnBillCustom.Click += formAction.doBillCustom;
			btnSendMessage.Click += formAction.doSendMessage;
			// BillDate, BillCode, Department, Atype and TotalInmoney all run doDataChange. That
			// handler cannot tell which of the five editors changed unless it looks at the sender.
			BillDate.Change += formAction.doDataChange;
			BillCode.Change += formAction.doDataChange;
			Subsite.Change += formAction.doStypeChange;
			// Btype and Employee have their own handlers, unlike the editors that report to
			// doDataChange.
			Btype.Change += formAction.doBtypeChange;
			Employee.Change += formAction.doEtypeChange;
			Currency.Change += formAction.CurrencyChange;
			AssetBusinessTypeSelect.Change += formAction.doBusinessTypeChange;
			// Of the two total editors, only NCompleteTotal is subscribed here.
			NCompleteTotal.Change += formAction.doNCompleteTotalChange;
			Department.Change += formAction.doDataChange;
			Explain.Change += formAction.doExpDataChange;
			Explain.EnterPress += formAction.doExpEnterPress;
			Comment.Change += formAction.doComDataChange;
			Comment.EnterPress += formAction.doComEnterPress;
			// Five grid events each have their own handler: Change, NewRecord, CellBeginEdit,
			// SelectionBeforeChanged and AfterReset. The last one goes to doAfterRest.
			Grid.Change += formAction.doGridDataChange;
			Grid.NewRecord += formAction.doNewRecord;
			Grid.CellBeginEdit += formAction.doGridCellBeginEdit;
			Grid.SelectionBeforeChanged += formAction.doSelectionBeforeChanged;
			Grid.AfterReset += formAction.doAfterRest;
			// The grid's own Change handler and these column Change handlers are separate
			// subscriptions. Nothing here sets an order between them when a single edit raises
			// both.
			xWNumberColumn.Change += formAction.NtotalChange;
			xWNumberColumn2.Change += formAction.TotalChange;
			xWNumberColumn3.Change += formAction.doTaxChange;
			xWNumberColumn4.Change += formAction.NtaxtotalChange;
			xWNumberColumn5.Change += formAction.TaxtotalChange;
			xWDynamicColumn.BeforeNotifyConfig += formAction.SaleBillAction_BeforeNotifyConfig;
			Atype.Change += formAction.doDataChange;
			TotalInmoney.Change += formAction.doDataChange;
			// Pressing Enter in QueryFilter and clicking QueryPtype both run doMultQueryPtype, so
			// the two actions lead to the same handler.
			QueryFilter.EnterPress += formAction.doMultQueryPtype;
			QueryPtype.Click += formAction.doMultQueryPtype;
			// auditBill and auditBillProcess use two distinct handlers, DoChechBill and
			// DoChechBillProcess.
			auditBill.Click += formAction.DoChechBill;
			// GetMasterData on the report action found above is answered by doGetReportMasterData.
			reportAction.GetMasterData += formAction.doGetReportMasterData;
			auditBillProcess.Click += formAction.DoChechBillProcess;
			Import.Click += formAction.ImportData;
			LoadAuditBill.Click += formAction.doLoadAuditBill;
			LoadDraft.Click += formAction.doLoadDraft;
			// VaildataDraft and VaildataSave share doVaildata. The handler receives clicks from
			// two buttons and has to tell them apart itself if they are to act differently.
			VaildataDraft.Click += formAction.doVaildata;
			VaildataSave.Click += formAction.doVaildata;
			// btnQueryAtype's click goes to doQueryAuditAtype.
			btnQueryAtype.Click += formAction.doQueryAuditAtype;
		}
	}
}
