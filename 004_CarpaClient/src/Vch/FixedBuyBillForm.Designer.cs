#pragma warning disable 1591

namespace CarpaClient.Vch
{
	public class FixedBuyBillForm : Galbenia.Windows.Controls.Form
	{
		/// <summary>
		/// __lblTitle 
		/// </summary>
		internal Galbenia.Windows.Controls.Label lblTitle;
		/// <summary>
		/// __BillType 
		/// </summary>
		internal Galbenia.Windows.Controls.HiddenField BillType;
		/// <summary>
		/// __BillNumberId 
		/// </summary>
		internal Galbenia.Windows.Controls.HiddenField BillNumberId;
		/// <summary>
		/// __CheckIndex 
		/// </summary>
		internal Galbenia.Windows.Controls.HiddenField CheckIndex;
		/// <summary>
		/// __hdnGridReadOnly 
		/// </summary>
		internal Galbenia.Windows.Controls.HiddenField hdnGridReadOnly;
		/// <summary>
		/// __PrintOrder 
		/// </summary>
		internal Galbenia.Windows.Controls.HiddenField PrintOrder;
		/// <summary>
		/// __PrintDraft 
		/// </summary>
		internal Galbenia.Windows.Controls.HiddenField PrintDraft;
		/// <summary>
		/// __UserConfig 
		/// </summary>
		internal Galbenia.Windows.Controls.HiddenField UserConfig;
		/// <summary>
		/// __isini 
		/// </summary>
		internal Galbenia.Windows.Controls.HiddenField isini;
		/// <summary>
		/// __Checke 
		/// </summary>
		internal Galbenia.Windows.Controls.TextLabel Checke;
		/// <summary>
		/// __UpdateE 
		/// </summary>
		internal Galbenia.Windows.Controls.TextLabel UpdateE;
		/// <summary>
		/// __Checker 
		/// </summary>
		internal Galbenia.Windows.Controls.TextLabel Checker;
		/// <summary>
		/// __Tallyer 
		/// </summary>
		internal Galbenia.Windows.Controls.TextLabel Tallyer;
		/// <summary>
		/// __BillAssistant 
		/// </summary>
		internal Galbenia.Windows.Controls.XWMenuButton BillAssistant;
		/// <summary>
		/// __pmDropDown 
		/// </summary>
		internal Galbenia.Windows.Controls.PopupMenu pmDropDown;
		/// <summary>
		/// __ShowBalance 
		/// </summary>
		internal Galbenia.Windows.Controls.MenuItem ShowBalance;
		/// <summary>
		/// __ShowHeadDetail 
		/// </summary>
		internal Galbenia.Windows.Controls.MenuItem ShowHeadDetail;
		/// <summary>
		/// __modifyBill 
		/// </summary>
		internal Galbenia.Windows.Controls.MenuItem modifyBill;
		/// <summary>
		/// __RedWord 
		/// </summary>
		internal Galbenia.Windows.Controls.MenuItem RedWord;
		/// <summary>
		/// __btnBillLog 
		/// </summary>
		internal Galbenia.Windows.Controls.MenuItem btnBillLog;
		/// <summary>
		/// __btnUpFile 
		/// </summary>
		internal Galbenia.Windows.Controls.MenuItem btnUpFile;
		/// <summary>
		/// __btnPrintRecord 
		/// </summary>
		internal Galbenia.Windows.Controls.MenuItem btnPrintRecord;
		/// <summary>
		/// __btnAddPrintCount 
		/// </summary>
		internal Galbenia.Windows.Controls.MenuItem btnAddPrintCount;
		/// <summary>
		/// __btnBillCustom 
		/// </summary>
		internal Galbenia.Windows.Controls.MenuItem btnBillCustom;
		/// <summary>
		/// __btnSendMessage 
		/// </summary>
		internal Galbenia.Windows.Controls.MenuItem btnSendMessage;
		/// <summary>
		/// __FlowPanelParent 
		/// </summary>
		internal Galbenia.Windows.Controls.VPanel FlowPanelParent;
		/// <summary>
		/// __FlowPanel 
		/// </summary>
		internal Galbenia.Windows.Controls.FlowPanel FlowPanel;
		/// <summary>
		/// __BillDate 
		/// </summary>
		internal Galbenia.Windows.Controls.DateEdit BillDate;
		/// <summary>
		/// __BillCode 
		/// </summary>
		internal Galbenia.Windows.Controls.TextEdit BillCode;
		/// <summary>
		/// __Subsite 
		/// </summary>
		internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;
		/// <summary>
		/// __Btype 
		/// </summary>
		internal Galbenia.Windows.Controls.XWSelectorEdit Btype;
		/// <summary>
		/// __Denominated 
		/// </summary>
		internal Galbenia.Windows.Controls.XWSelectorEdit Denominated;
		/// <summary>
		/// __Employee 
		/// </summary>
		internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
		/// <summary>
		/// __Currency 
		/// </summary>
		internal Galbenia.Windows.Controls.DropDownEdit Currency;
		/// <summary>
		/// __ExchangeRate 
		/// </summary>
		internal Galbenia.Windows.Controls.NumberEdit ExchangeRate;
		/// <summary>
		/// __AlertDay 
		/// </summary>
		internal Galbenia.Windows.Controls.DateLimitEdit AlertDay;
		/// <summary>
		/// __CompleteTotal 
		/// </summary>
		internal Galbenia.Windows.Controls.NumberEdit CompleteTotal;
		/// <summary>
		/// __NCompleteTotal 
		/// </summary>
		internal Galbenia.Windows.Controls.NumberEdit NCompleteTotal;
		/// <summary>
		/// __Department 
		/// </summary>
		internal Galbenia.Windows.Controls.XWSelectorEdit Department;
		/// <summary>
		/// __Explain 
		/// </summary>
		internal Galbenia.Windows.Controls.XWSelectorEdit Explain;
		/// <summary>
		/// __Comment 
		/// </summary>
		internal Galbenia.Windows.Controls.XWSelectorEdit Comment;
		/// <summary>
		/// __Atypeid1CanSelect 
		/// </summary>
		internal Galbenia.Windows.Controls.XWSelectorEdit Atypeid1CanSelect;
		/// <summary>
		/// __ChargeOffTotal 
		/// </summary>
		internal Galbenia.Windows.Controls.NumberEdit ChargeOffTotal;
		/// <summary>
		/// __NChargeOffTotal 
		/// </summary>
		internal Galbenia.Windows.Controls.NumberEdit NChargeOffTotal;
		/// <summary>
		/// __pnlList 
		/// </summary>
		internal Galbenia.Windows.Controls.VPanel pnlList;
		/// <summary>
		/// __customPanel 
		/// </summary>
		internal Galbenia.Windows.Controls.VPanel customPanel;
		/// <summary>
		/// __Grid 
		/// </summary>
		internal CarpaClient.Controls.FXGrid Grid;
		/// <summary>
		/// __Atype 
		/// </summary>
		internal Galbenia.Windows.Controls.XWSelectorEdit Atype;
		/// <summary>
		/// __TotalInmoney 
		/// </summary>
		internal Galbenia.Windows.Controls.NumberEdit TotalInmoney;
		/// <summary>
		/// __UserCodeOrFullName 
		/// </summary>
		internal Galbenia.Windows.Controls.DropDownEdit UserCodeOrFullName;
		/// <summary>
		/// __QueryFilter 
		/// </summary>
		internal Galbenia.Windows.Controls.TextEdit QueryFilter;
		/// <summary>
		/// __QueryPtype 
		/// </summary>
		internal Galbenia.Windows.Controls.Button QueryPtype;
		/// <summary>
		/// __auditBill 
		/// </summary>
		internal Galbenia.Windows.Controls.Button auditBill;
		/// <summary>
		/// __btnPrint 
		/// </summary>
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		/// <summary>
		/// __acReport 
		/// </summary>
		internal Galbenia.Windows.Controls.ReportAction acReport;
		/// <summary>
		/// __auditBillProcess 
		/// </summary>
		internal Galbenia.Windows.Controls.Button auditBillProcess;
		/// <summary>
		/// __Import 
		/// </summary>
		internal Galbenia.Windows.Controls.Button Import;
		/// <summary>
		/// __LoadAuditBill 
		/// </summary>
		internal Galbenia.Windows.Controls.Button LoadAuditBill;
		/// <summary>
		/// __LoadDraft 
		/// </summary>
		internal Galbenia.Windows.Controls.Button LoadDraft;
		/// <summary>
		/// __VaildataDraft 
		/// </summary>
		internal Galbenia.Windows.Controls.Button VaildataDraft;
		/// <summary>
		/// __VaildataSave 
		/// </summary>
		internal Galbenia.Windows.Controls.Button VaildataSave;
		/// <summary>
		/// __btnQueryAtype 
		/// </summary>
		internal Galbenia.Windows.Controls.Button btnQueryAtype;
		/// <summary>
		/// __btnClose 
		/// </summary>
		internal Galbenia.Windows.Controls.CloseButton btnClose;
		
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.lblTitle = this.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
			this.BillType = this.GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
			this.BillNumberId = this.GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
			this.CheckIndex = this.GetControl<Galbenia.Windows.Controls.HiddenField>("CheckIndex");
			this.hdnGridReadOnly = this.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnGridReadOnly");
			this.PrintOrder = this.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintOrder");
			this.PrintDraft = this.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintDraft");
			this.UserConfig = this.GetControl<Galbenia.Windows.Controls.HiddenField>("UserConfig");
			this.isini = this.GetControl<Galbenia.Windows.Controls.HiddenField>("isini");
			this.Checke = this.GetControl<Galbenia.Windows.Controls.TextLabel>("Checke");
			this.UpdateE = this.GetControl<Galbenia.Windows.Controls.TextLabel>("UpdateE");
			this.Checker = this.GetControl<Galbenia.Windows.Controls.TextLabel>("Checker");
			this.Tallyer = this.GetControl<Galbenia.Windows.Controls.TextLabel>("Tallyer");
			this.BillAssistant = this.GetControl<Galbenia.Windows.Controls.XWMenuButton>("BillAssistant");
			this.pmDropDown = this.GetControl<Galbenia.Windows.Controls.PopupMenu>("pmDropDown");
			this.ShowBalance = this.GetControl<Galbenia.Windows.Controls.MenuItem>("ShowBalance");
			this.ShowHeadDetail = this.GetControl<Galbenia.Windows.Controls.MenuItem>("ShowHeadDetail");
			this.modifyBill = this.GetControl<Galbenia.Windows.Controls.MenuItem>("modifyBill");
			this.RedWord = this.GetControl<Galbenia.Windows.Controls.MenuItem>("RedWord");
			this.btnBillLog = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillLog");
			this.btnUpFile = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnUpFile");
			this.btnPrintRecord = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnPrintRecord");
			this.btnAddPrintCount = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnAddPrintCount");
			this.btnBillCustom = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillCustom");
			this.btnSendMessage = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnSendMessage");
			this.FlowPanelParent = this.GetControl<Galbenia.Windows.Controls.VPanel>("FlowPanelParent");
			this.FlowPanel = this.GetControl<Galbenia.Windows.Controls.FlowPanel>("FlowPanel");
			this.BillDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate");
			this.BillCode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
			this.Subsite = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
			this.Btype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Btype");
			this.Denominated = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Denominated");
			this.Employee = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
			this.Currency = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Currency");
			this.ExchangeRate = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("ExchangeRate");
			this.AlertDay = this.GetControl<Galbenia.Windows.Controls.DateLimitEdit>("AlertDay");
			this.CompleteTotal = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("CompleteTotal");
			this.NCompleteTotal = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("NCompleteTotal");
			this.Department = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Department");
			this.Explain = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
			this.Comment = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
			this.Atypeid1CanSelect = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Atypeid1CanSelect");
			this.ChargeOffTotal = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("ChargeOffTotal");
			this.NChargeOffTotal = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("NChargeOffTotal");
			this.pnlList = this.GetControl<Galbenia.Windows.Controls.VPanel>("pnlList");
			this.customPanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("customPanel");
			this.Grid = this.GetControl<CarpaClient.Controls.FXGrid>("Grid");
			Galbenia.Windows.Controls.XWNumberColumn xWNumberColumn1 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
			Galbenia.Windows.Controls.XWNumberColumn xWNumberColumn2 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
			Galbenia.Windows.Controls.XWDynamicColumn xWDynamicColumn1 = this.GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
			this.Atype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Atype");
			this.TotalInmoney = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("TotalInmoney");
			this.UserCodeOrFullName = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("UserCodeOrFullName");
			this.QueryFilter = this.GetControl<Galbenia.Windows.Controls.TextEdit>("QueryFilter");
			this.QueryPtype = this.GetControl<Galbenia.Windows.Controls.Button>("QueryPtype");
			this.auditBill = this.GetControl<Galbenia.Windows.Controls.Button>("auditBill");
			this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			this.acReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("acReport");
			this.auditBillProcess = this.GetControl<Galbenia.Windows.Controls.Button>("auditBillProcess");
			this.Import = this.GetControl<Galbenia.Windows.Controls.Button>("Import");
			this.LoadAuditBill = this.GetControl<Galbenia.Windows.Controls.Button>("LoadAuditBill");
			this.LoadDraft = this.GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
			this.VaildataDraft = this.GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
			this.VaildataSave = this.GetControl<Galbenia.Windows.Controls.Button>("VaildataSave");
			this.btnQueryAtype = this.GetControl<Galbenia.Windows.Controls.Button>("btnQueryAtype");
			this.btnClose = this.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
			FixedBuyBillAction action = (FixedBuyBillAction)this.Action;
			this.Change += action.doFormChange;
			this.Closing += action.doFormClose;
			this.ShowBalance.Click += action.doShowBalance;
			this.ShowHeadDetail.Click += action.doShowHeadDetail;
			this.modifyBill.Click += action.doModiBill;
			this.RedWord.Click += action.doRedWord;
			this.btnBillLog.Click += action.dobtnBillLog;
			this.btnUpFile.Click += action.DoUpFile;
			this.btnPrintRecord.Click += action.dobtnPrintRecord;
			this.btnAddPrintCount.Click += action.doAddPrintCount;
			this.btnBillCustom.Click += action.doBillCustom;
			this.btnSendMessage.Click += action.doSendMessage;
			this.BillDate.Change += action.doDataChange;
			this.BillCode.Change += action.doDataChange;
			this.Subsite.Change += action.doStypeChange;
			this.Btype.Change += action.doBtypeChange;
			this.Employee.Change += action.doEtypeChange;
			this.Currency.Change += action.CurrencyChange;
			this.ExchangeRate.Change += action.RateChange;
			this.AlertDay.Change += action.doDataChange;
			this.NCompleteTotal.Change += action.doNCompleteTotalChange;
			this.Department.Change += action.doDataChange;
			this.Explain.Change += action.doExpDataChange;
			this.Explain.EnterPress += action.doExpEnterPress;
			this.Comment.Change += action.doComDataChange;
			this.Comment.EnterPress += action.doComEnterPress;
			this.NChargeOffTotal.Change += action.ChangeChargeOffTotal;
			this.Grid.NewRecord += action.doNewRecord;
			this.Grid.CellBeginEdit += action.doGridCellBeginEdit;
			this.Grid.SelectionBeforeChanged += action.doSelectionBeforeChanged;
			this.Grid.Change += action.doDataChange;
			xWNumberColumn1.Change += action.NtotalSPChange;
			xWNumberColumn2.Change += action.TotalSPChange;
			xWDynamicColumn1.BeforeNotifyConfig += action.SaleBillAction_BeforeNotifyConfig;
			this.Atype.Change += action.doDataChange;
			this.TotalInmoney.Change += action.doDataChange;
			this.QueryFilter.EnterPress += action.doMultQueryPtype;
			this.QueryPtype.Click += action.doMultQueryPtype;
			this.auditBill.Click += action.DoChechBill;
			this.acReport.GetMasterData += action.doGetReportMasterData;
			this.auditBillProcess.Click += action.DoChechBillProcess;
			this.Import.Click += action.ImportData;
			this.LoadAuditBill.Click += action.doLoadAuditBill;
			this.LoadDraft.Click += action.doLoadDraft;
			this.VaildataDraft.Click += action.doVaildata;
			this.VaildataSave.Click += action.doVaildata;
			this.btnQueryAtype.Click += action.doQueryAuditAtype;
		}
	}
}
#pragma warning restore 1591
