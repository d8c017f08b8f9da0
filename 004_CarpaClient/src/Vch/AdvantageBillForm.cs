/*
 * Builds the bill-entry form for AdvantageBillAction. It looks up every named control from the
 * layout into internal fields and fetches six grid columns as locals. It then subscribes action
 * methods to form, header, menu, grid, column and button events. This class only stores references
 * and attaches handlers; every reaction to edits, selections, clicks and loading lives in the
 * action. Plain header edits share doDataChange, while Subsite, Employee, Currency, Explain,
 * Comment and the N-prefixed totals get their own handlers.
 */
using System;
using SelneFen.Vch;
using System.ComponentModel;
using System.Windows;
using Galbenia.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.Vch
{
	/// <summary>
	/// Fields are internal so other types in the same assembly can read and set these controls
	/// directly.
	/// </summary>
	public class AdvantageBillForm : Form
	{
		internal Label lblTitle;
		/// <summary>
		/// Hidden fields hold values with no visible control; nothing in this class reads or writes
		/// them after lookup.
		/// </summary>
		internal HiddenField BillType;
		internal HiddenField BillNumberId;
		internal HiddenField CheckIndex;
		internal HiddenField hdnGridReadOnly;
		internal HiddenField Costing;
		internal HiddenField PrintOrder;
		internal HiddenField PrintDraft;
		internal HiddenField UserConfig;
		internal HiddenField MultAtype;
		internal HiddenField isini;
		internal HiddenField issale;
		/// <summary>
		/// Read-only text labels, fetched but given no handlers here.
		/// </summary>
		internal TextLabel Checke;
		internal TextLabel Checker;
		internal TextLabel UpdateE;
		internal TextLabel Tallyer;
		/// <summary>
		/// BillAssistant and pmDropDown are only fetched; the menu items below are the ones whose
		/// Click events are wired.
		/// </summary>
		internal XWMenuButton BillAssistant;
		internal PopupMenu pmDropDown;
		internal MenuItem ShowBalance;
		internal MenuItem ShowHeadDetail;
		internal MenuItem modifyBill;
		internal MenuItem RedWord;
		internal MenuItem btnBillLog;
		internal MenuItem btnUpFile;
		internal MenuItem btnPrintRecord;
		internal MenuItem btnAddPrintCount;
		internal MenuItem btnBillCustom;
		internal MenuItem btnSendMessage;
		internal MenuItem btnPtypeExport;
		/// <summary>
		/// Layout containers, fetched so other code can reach them; no events are attached to them.
		/// </summary>
		internal VPanel FlowPanelParent;
		internal FlowPanel FlowPanel;
		internal DateEdit BillDate;
		internal TextEdit BillCode;
		internal XWSelectorEdit Subsite;
		internal XWSelectorEdit Btype;
		/// <summary>
		/// Denominated has no Change handler, unlike the neighbouring selectors, so edits to it do
		/// not reach doDataChange.
		/// </summary>
		internal XWSelectorEdit Denominated;
		internal XWSelectorEdit Employee;
		internal DropDownEdit Currency;
		/// <summary>
		/// ExchangeRate, AlertDay and CompleteTotal are fetched but get no handlers here; only the
		/// N-prefixed total below is wired.
		/// </summary>
		internal TextEdit ExchangeRate;
		internal DateLimitEdit AlertDay;
		internal NumberEdit CompleteTotal;
		internal NumberEdit NCompleteTotal;
		internal XWSelectorEdit Department;
		internal XWSelectorEdit Explain;
		internal XWSelectorEdit Comment;
		internal XWSelectorEdit Atypeid1CanSelect;
		/// <summary>
		/// Likewise ChargeOffTotal gets no handler, while NChargeOffTotal goes to
		/// ChangeChargeOffTotal.
		/// </summary>
		internal NumberEdit ChargeOffTotal;
		internal NumberEdit NChargeOffTotal;
		internal VPanel pnlList;
		internal VPanel customPanel;
		/// <summary>
		/// Typed as CarpaClient.Controls.FXGrid, so the lookup under the name Grid asks for that
		/// type.
		/// </summary>
		internal CarpaClient.Controls.FXGrid Grid;
		internal Button MultAtypeSelect;
		internal XWSelectorEdit Atype;
		internal NumberEdit TotalInmoney;
		internal DropDownEdit UserCodeOrFullName;
		internal TextEdit QueryFilter;
		internal Button QueryPtype;
		internal Button auditBill;
		internal XWPrintButton btnPrint;
		/// <summary>
		/// acReport is obtained through GetControl like the visible controls, and only its
		/// GetMasterData event is used.
		/// </summary>
		internal ReportAction acReport;
		internal Button auditBillProcess;
		internal Button Import;
		internal Button LoadAuditBill;
		internal Button LoadBill;
		internal Button LoadDraft;
		internal Button VaildataDraft;
		internal Button VaildataSave;
		internal Button btnQueryAtype;
		/// <summary>
		/// btnClose is fetched without a handler; doFormClose is reached through the form's Closing
		/// event, which is wired below.
		/// </summary>
		internal CloseButton btnClose;

		/// <summary>
		/// Works in two phases: first every lookup, then the cast of Action and all the
		/// subscriptions.
		/// </summary>
		protected override void InitializeAction()
		{
			// Each lookup passes a literal control name. The subscriptions below dereference these
			// fields, so a lookup that yields null would surface there as NullReferenceException.
			this.lblTitle = this.GetControl<Label>("lblTitle");
			this.BillType = this.GetControl<HiddenField>("BillType");
			this.BillNumberId = this.GetControl<HiddenField>("BillNumberId");
			this.CheckIndex = this.GetControl<HiddenField>("CheckIndex");
			this.hdnGridReadOnly = this.GetControl<HiddenField>("hdnGridReadOnly");
			this.Costing = this.GetControl<HiddenField>("Costing");
			this.PrintOrder = this.GetControl<HiddenField>("PrintOrder");
			this.PrintDraft = this.GetControl<HiddenField>("PrintDraft");
			this.UserConfig = this.GetControl<HiddenField>("UserConfig");
			this.MultAtype = this.GetControl<HiddenField>("MultAtype");
			this.isini = this.GetControl<HiddenField>("isini");
			this.issale = this.GetControl<HiddenField>("issale");
			this.Checke = this.GetControl<TextLabel>("Checke");
			this.Checker = this.GetControl<TextLabel>("Checker");
			this.UpdateE = this.GetControl<TextLabel>("UpdateE");
			this.Tallyer = this.GetControl<TextLabel>("Tallyer");
			this.BillAssistant = this.GetControl<XWMenuButton>("BillAssistant");
			this.pmDropDown = this.GetControl<PopupMenu>("pmDropDown");
			this.ShowBalance = this.GetControl<MenuItem>("ShowBalance");
			this.ShowHeadDetail = this.GetControl<MenuItem>("ShowHeadDetail");
			this.modifyBill = this.GetControl<MenuItem>("modifyBill");
			this.RedWord = this.GetControl<MenuItem>("RedWord");
			this.btnBillLog = this.GetControl<MenuItem>("btnBillLog");
			this.btnUpFile = this.GetControl<MenuItem>("btnUpFile");
			this.btnPrintRecord = this.GetControl<MenuItem>("btnPrintRecord");
			this.btnAddPrintCount = this.GetControl<MenuItem>("btnAddPrintCount");
			this.btnBillCustom = this.GetControl<MenuItem>("btnBillCustom");
			this.btnSendMessage = this.GetControl<MenuItem>("btnSendMessage");
			this.btnPtypeExport = this.GetControl<MenuItem>("btnPtypeExport");
			this.FlowPanelParent = this.GetControl<VPanel>("FlowPanelParent");
			this.FlowPanel = this.GetControl<FlowPanel>("FlowPanel");
			this.BillDate = this.GetControl<DateEdit>("BillDate");
			this.BillCode = this.GetControl<TextEdit>("BillCode");
			this.Subsite = this.GetControl<XWSelectorEdit>("Subsite");
			this.Btype = this.GetControl<XWSelectorEdit>("Btype");
			this.Denominated = this.GetControl<XWSelectorEdit>("Denominated");
			this.Employee = this.GetControl<XWSelectorEdit>("Employee");
			this.Currency = this.GetControl<DropDownEdit>("Currency");
			this.ExchangeRate = this.GetControl<TextEdit>("ExchangeRate");
			this.AlertDay = this.GetControl<DateLimitEdit>("AlertDay");
			this.CompleteTotal = this.GetControl<NumberEdit>("CompleteTotal");
			this.NCompleteTotal = this.GetControl<NumberEdit>("NCompleteTotal");
			this.Department = this.GetControl<XWSelectorEdit>("Department");
			this.Explain = this.GetControl<XWSelectorEdit>("Explain");
			this.Comment = this.GetControl<XWSelectorEdit>("Comment");
			this.Atypeid1CanSelect = this.GetControl<XWSelectorEdit>("Atypeid1CanSelect");
			this.ChargeOffTotal = this.GetControl<NumberEdit>("ChargeOffTotal");
			this.NChargeOffTotal = this.GetControl<NumberEdit>("NChargeOffTotal");
			this.pnlList = this.GetControl<VPanel>("pnlList");
			this.customPanel = this.GetControl<VPanel>("customPanel");
			this.Grid = this.GetControl<CarpaClient.Controls.FXGrid>("Grid");
			// Six grid columns are fetched by literal composite names and held as locals, because
			// they are needed only to attach column-level handlers below.
			Galbenia.Windows.Controls.TextColumn __卍Grid卍textColumn1 = this.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍Grid卍textColumn1");
			Galbenia.Windows.Controls.DateColumn __卍Grid卍dateColumn1 = this.GetControl<Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn1");
			Galbenia.Windows.Controls.DateColumn __卍Grid卍dateColumn2 = this.GetControl<Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn2");
			Galbenia.Windows.Controls.SelectorColumn __卍Grid卍selectorColumn1 = this.GetControl<Galbenia.Windows.Controls.SelectorColumn>("__卍Grid卍selectorColumn1");
			Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn1 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
			Galbenia.Windows.Controls.XWDynamicColumn __卍Grid卍xWDynamicColumn1 = this.GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
			this.MultAtypeSelect = this.GetControl<Button>("MultAtypeSelect");
			this.Atype = this.GetControl<XWSelectorEdit>("Atype");
			this.TotalInmoney = this.GetControl<NumberEdit>("TotalInmoney");
			this.UserCodeOrFullName = this.GetControl<DropDownEdit>("UserCodeOrFullName");
			this.QueryFilter = this.GetControl<TextEdit>("QueryFilter");
			this.QueryPtype = this.GetControl<Button>("QueryPtype");
			this.auditBill = this.GetControl<Button>("auditBill");
			this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
			this.acReport = this.GetControl<ReportAction>("acReport");
			this.auditBillProcess = this.GetControl<Button>("auditBillProcess");
			this.Import = this.GetControl<Button>("Import");
			this.LoadAuditBill = this.GetControl<Button>("LoadAuditBill");
			this.LoadBill = this.GetControl<Button>("LoadBill");
			this.LoadDraft = this.GetControl<Button>("LoadDraft");
			this.VaildataDraft = this.GetControl<Button>("VaildataDraft");
			this.VaildataSave = this.GetControl<Button>("VaildataSave");
			this.btnQueryAtype = this.GetControl<Button>("btnQueryAtype");
			this.btnClose = this.GetControl<CloseButton>("btnClose");
			// The cast throws InvalidCastException if Action is not an AdvantageBillAction, and it
			// does so before any handler is attached.
			AdvantageBillAction __action = (AdvantageBillAction)this.Action;
			// The form-level Change goes to doFormChange, separate from the per-control
			// doDataChange subscriptions.
			this.Change += new EventHandler(__action.doFormChange);
			// Closing passes CancelEventArgs, so doFormClose can set Cancel to keep the form open.
			this.Closing += new EventHandler<CancelEventArgs>(__action.doFormClose);
			// Each menu item gets a distinct Click handler; none of them share one.
			this.ShowBalance.Click += new EventHandler(__action.doShowBalance);
			this.ShowHeadDetail.Click += new EventHandler(__action.doShowHeadDetail);
			this.modifyBill.Click += new EventHandler(__action.doModiBill);
			this.RedWord.Click += new EventHandler(__action.doRedWord);
			this.btnBillLog.Click += new EventHandler(__action.dobtnBillLog);
			this.btnUpFile.Click += new EventHandler(__action.DoUpFile);
			this.btnPrintRecord.Click += new EventHandler(__action.dobtnPrintRecord);
			this.btnAddPrintCount.Click += new EventHandler(__action.doAddPrintCount);
			this.btnBillCustom.Click += new EventHandler(__action.doBillCustom);
			this.btnSendMessage.Click += new EventHandler(__action.doSendMessage);
			this.btnPtypeExport.Click += new EventHandler(__action.doPtypeExport);
			// doDataChange is shared by seven sources: BillDate, BillCode, Btype, Department,
			// Grid, Atype and TotalInmoney. As a plain EventHandler it receives nothing
			// source-specific beyond sender.
			this.BillDate.Change += new EventHandler(__action.doDataChange);
			this.BillCode.Change += new EventHandler(__action.doDataChange);
			// Subsite and Employee use dedicated handlers, doStypeChange and doEtypeChange,
			// instead of the shared doDataChange.
			this.Subsite.Change += new EventHandler(__action.doStypeChange);
			this.Btype.Change += new EventHandler(__action.doDataChange);
			this.Employee.Change += new EventHandler(__action.doEtypeChange);
			// Currency's Change goes to CurrencyChange, while ExchangeRate beside it has no
			// handler of its own.
			this.Currency.Change += new EventHandler(__action.CurrencyChange);
			this.NCompleteTotal.Change += new EventHandler(__action.doNCompleteTotalChange);
			this.Department.Change += new EventHandler(__action.doDataChange);
			// Explain and Comment each get two handlers, one for Change and one for EnterPress;
			// the EnterPress handlers receive EnterPressEventArgs.
			this.Explain.Change += new EventHandler(__action.doExpDataChange);
			this.Explain.EnterPress += new EventHandler<EnterPressEventArgs>(__action.doExpEnterPress);
			this.Comment.Change += new EventHandler(__action.doComDataChange);
			this.Comment.EnterPress += new EventHandler<EnterPressEventArgs>(__action.doComEnterPress);
			this.NChargeOffTotal.Change += new EventHandler(__action.ChangeChargeOffTotal);
			// The grid's own Change joins the shared doDataChange, while its new-record,
			// cell-edit, double-click and selection events each have a dedicated handler.
			this.Grid.Change += new EventHandler(__action.doDataChange);
			this.Grid.NewRecord += new EventHandler<DataGridNewRecordEventArgs>(__action.doNewRecord);
			this.Grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(__action.doGridCellBeginEdit);
			this.Grid.RowDoubleClick += new EventHandler(__action.doDisplayRowSerial);
			this.Grid.SelectionBeforeChanged += new EventHandler(__action.doSelectionBeforeChanged);
			// Column events are subscribed on the column objects rather than on the grid, and each
			// uses its own argument type.
			__卍Grid卍textColumn1.EnterPress += new EventHandler<TextColumnEnterPressEventArgs>(__action.doSerialSearchEnterPress);
			// Both date columns share doDateChange, which receives ColumnChangeEventArgs from
			// either one.
			__卍Grid卍dateColumn1.Change += new EventHandler<ColumnChangeEventArgs>(__action.doDateChange);
			__卍Grid卍dateColumn2.Change += new EventHandler<ColumnChangeEventArgs>(__action.doDateChange);
			// selectorColumn1 carries four handlers, for its button click, Enter, value change and
			// selection from the selector.
			__卍Grid卍selectorColumn1.ButtonClick += new EventHandler<SelectorButtonClickEventArgs>(__action.doAdvantageSelectorInit);
			__卍Grid卍selectorColumn1.EnterPress += new EventHandler<SelectorEnterPressEventArgs>(__action.doSelectAdvantage);
			__卍Grid卍selectorColumn1.Change += new EventHandler<ColumnChangeEventArgs>(__action.doAdvantageChange);
			__卍Grid卍selectorColumn1.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(__action.doAdvantageSelectorSelected);
			__卍Grid卍xWNumberColumn1.Change += new EventHandler<ColumnChangeEventArgs>(__action.doQtyChange);
			// The dynamic column's BeforeNotifyConfig uses its own delegate type,
			// NotifyConfigEventHandler, rather than EventHandler<T>.
			__卍Grid卍xWDynamicColumn1.BeforeNotifyConfig += new NotifyConfigEventHandler(__action.SaleBillAction_BeforeNotifyConfig);
			this.MultAtypeSelect.Click += new EventHandler(__action.doMultAtypeSelect);
			this.Atype.Change += new EventHandler(__action.doDataChange);
			this.TotalInmoney.Change += new EventHandler(__action.doDataChange);
			// Enter in QueryFilter and a click on QueryPtype both run doMultQueryPtype, giving two
			// routes to the same query.
			this.QueryFilter.EnterPress += new EventHandler<EnterPressEventArgs>(__action.doMultQueryPtype);
			this.QueryPtype.Click += new EventHandler(__action.doMultQueryPtype);
			// auditBill and auditBillProcess go to separate handlers, and btnPrint is fetched but
			// given no handler here.
			this.auditBill.Click += new EventHandler(__action.DoChechBill);
			this.acReport.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(__action.doGetReportMasterData);
			this.auditBillProcess.Click += new EventHandler(__action.DoChechBillProcess);
			this.Import.Click += new EventHandler(__action.ImportData);
			this.LoadAuditBill.Click += new EventHandler(__action.doLoadAuditBill);
			this.LoadBill.Click += new EventHandler(__action.LoadSaleBill);
			this.LoadDraft.Click += new EventHandler(__action.doLoadDraft);
			// VaildataDraft and VaildataSave share doVaildata, so any difference between draft and
			// save must come from sender or form state.
			this.VaildataDraft.Click += new EventHandler(__action.doVaildata);
			this.VaildataSave.Click += new EventHandler(__action.doVaildata);
			this.btnQueryAtype.Click += new EventHandler(__action.doQueryAuditAtype);
			// Loading and Loaded are attached last. A handler runs only for events raised after it
			// is subscribed, so this method must run before the form raises Loading for
			// Form_Loading to take effect.
			this.Loading += new EventHandler(__action.Form_Loading);
			this.Loaded += new EventHandler(__action.Form_Loaded);
		}
	}
}
