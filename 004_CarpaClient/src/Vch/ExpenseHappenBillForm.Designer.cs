using System;
using SelneFen.Vch;
using Galbenia.Windows.Controls;
namespace CarpaClient.Vch
{
    public class ExpenseHappenBillForm : global::Galbenia.Windows.Controls.Form
    {
		internal global::Galbenia.Windows.Controls.HiddenField BillType;
		internal global::Galbenia.Windows.Controls.HiddenField BillNumberId;
		internal global::Galbenia.Windows.Controls.HiddenField CheckIndex;
		internal global::Galbenia.Windows.Controls.HiddenField hdnGridReadOnly;
		internal global::Galbenia.Windows.Controls.HiddenField PrintOrder;
		internal global::Galbenia.Windows.Controls.HiddenField PrintDraft;
		internal global::Galbenia.Windows.Controls.HiddenField UserConfig;
		internal global::Galbenia.Windows.Controls.TextLabel Checke;
		internal global::Galbenia.Windows.Controls.TextLabel UpdateE;
		internal global::Galbenia.Windows.Controls.TextLabel Checker;
		internal global::Galbenia.Windows.Controls.TextLabel Tallyer;
		internal global::Galbenia.Windows.Controls.XWMenuButton BillAssistant;
		internal global::Galbenia.Windows.Controls.PopupMenu pmDropDown;
		internal global::Galbenia.Windows.Controls.MenuItem ShowHeadDetail;
		internal global::Galbenia.Windows.Controls.MenuItem modifyBill;
		internal global::Galbenia.Windows.Controls.MenuItem RedWord;
		internal global::Galbenia.Windows.Controls.MenuItem btnBillLog;
		internal global::Galbenia.Windows.Controls.MenuItem btnUpFile;
		internal global::Galbenia.Windows.Controls.MenuItem btnPrintRecord;
		internal global::Galbenia.Windows.Controls.MenuItem btnAddPrintCount;
		internal global::Galbenia.Windows.Controls.MenuItem btnBillCustom;
		internal global::Galbenia.Windows.Controls.MenuItem btnSendMessage;
		internal global::Galbenia.Windows.Controls.VPanel FlowPanelParent;
		internal global::Galbenia.Windows.Controls.FlowPanel FlowPanel;
		internal global::Galbenia.Windows.Controls.DateEdit BillDate;
		internal global::Galbenia.Windows.Controls.TextEdit BillCode;
		internal global::Galbenia.Windows.Controls.XWSelectorEdit Employee;
		internal global::Galbenia.Windows.Controls.XWSelectorEdit Subsite;
		internal global::Galbenia.Windows.Controls.XWSelectorEdit Department;
		internal global::Galbenia.Windows.Controls.DropDownEdit Currency;
		internal global::Galbenia.Windows.Controls.NumberEdit ExchangeRate;
		internal global::Galbenia.Windows.Controls.XWSelectorEdit Explain;
		internal global::Galbenia.Windows.Controls.XWSelectorEdit Comment;
		internal global::Galbenia.Windows.Controls.VPanel pnlList;
		internal global::Galbenia.Windows.Controls.VPanel customPanel;
		internal global::CarpaClient.Controls.FXGrid Grid;
		internal global::Galbenia.Windows.Controls.DropDownEdit UserCodeOrFullName;
		internal global::Galbenia.Windows.Controls.TextEdit QueryFilter;
		internal global::Galbenia.Windows.Controls.Button QueryPtype;
		internal global::Galbenia.Windows.Controls.Button auditBill;
		internal global::Galbenia.Windows.Controls.XWPrintButton btnPrint;
		internal global::Galbenia.Windows.Controls.ReportAction acReport;
		internal global::Galbenia.Windows.Controls.Button auditBillProcess;
		internal global::Galbenia.Windows.Controls.Button LoadAuditBill;
		internal global::Galbenia.Windows.Controls.Button LoadDraft;
		internal global::Galbenia.Windows.Controls.Button VaildataDraft;
		internal global::Galbenia.Windows.Controls.Button VaildataSave;
		internal global::Galbenia.Windows.Controls.Button btnQueryAtype;
		internal global::Galbenia.Windows.Controls.CloseButton btnClose;

		#region InitializeAction
		/// <summary>
		/// InitializeAction
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		protected override void InitializeAction()
		{
			#region InitializeControl
			this.BillType = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("BillType");
			this.BillNumberId = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("BillNumberId");
			this.CheckIndex = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("CheckIndex");
			this.hdnGridReadOnly = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("hdnGridReadOnly");
			this.PrintOrder = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("PrintOrder");
			this.PrintDraft = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("PrintDraft");
			this.UserConfig = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("UserConfig");
			this.Checke = base.GetControl<global::Galbenia.Windows.Controls.TextLabel>("Checke");
			this.UpdateE = base.GetControl<global::Galbenia.Windows.Controls.TextLabel>("UpdateE");
			this.Checker = base.GetControl<global::Galbenia.Windows.Controls.TextLabel>("Checker");
			this.Tallyer = base.GetControl<global::Galbenia.Windows.Controls.TextLabel>("Tallyer");
			this.BillAssistant = base.GetControl<global::Galbenia.Windows.Controls.XWMenuButton>("BillAssistant");
			this.pmDropDown = base.GetControl<global::Galbenia.Windows.Controls.PopupMenu>("pmDropDown");
			this.ShowHeadDetail = base.GetControl<global::Galbenia.Windows.Controls.MenuItem>("ShowHeadDetail");
			this.modifyBill = base.GetControl<global::Galbenia.Windows.Controls.MenuItem>("modifyBill");
			this.RedWord = base.GetControl<global::Galbenia.Windows.Controls.MenuItem>("RedWord");
			this.btnBillLog = base.GetControl<global::Galbenia.Windows.Controls.MenuItem>("btnBillLog");
			this.btnUpFile = base.GetControl<global::Galbenia.Windows.Controls.MenuItem>("btnUpFile");
			this.btnPrintRecord = base.GetControl<global::Galbenia.Windows.Controls.MenuItem>("btnPrintRecord");
			this.btnAddPrintCount = base.GetControl<global::Galbenia.Windows.Controls.MenuItem>("btnAddPrintCount");
			this.btnBillCustom = base.GetControl<global::Galbenia.Windows.Controls.MenuItem>("btnBillCustom");
			this.btnSendMessage = base.GetControl<global::Galbenia.Windows.Controls.MenuItem>("btnSendMessage");
			this.FlowPanelParent = base.GetControl<global::Galbenia.Windows.Controls.VPanel>("FlowPanelParent");
			this.FlowPanel = base.GetControl<global::Galbenia.Windows.Controls.FlowPanel>("FlowPanel");
			this.BillDate = base.GetControl<global::Galbenia.Windows.Controls.DateEdit>("BillDate");
			this.BillCode = base.GetControl<global::Galbenia.Windows.Controls.TextEdit>("BillCode");
			this.Employee = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
			this.Subsite = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
			this.Department = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("Department");
			this.Currency = base.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("Currency");
			this.ExchangeRate = base.GetControl<global::Galbenia.Windows.Controls.NumberEdit>("ExchangeRate");
			this.Explain = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
			this.Comment = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
			this.pnlList = base.GetControl<global::Galbenia.Windows.Controls.VPanel>("pnlList");
			this.customPanel = base.GetControl<global::Galbenia.Windows.Controls.VPanel>("customPanel");
			this.Grid = base.GetControl<global::CarpaClient.Controls.FXGrid>("Grid");
			global::Galbenia.Windows.Controls.XWNumberColumn xWNumberColumn1 = base.GetControl<global::Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
			global::Galbenia.Windows.Controls.XWNumberColumn xWNumberColumn2 = base.GetControl<global::Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
			global::Galbenia.Windows.Controls.XWDynamicColumn xWDynamicColumn1 = base.GetControl<global::Galbenia.Windows.Controls.XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
			this.UserCodeOrFullName = base.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("UserCodeOrFullName");
			this.QueryFilter = base.GetControl<global::Galbenia.Windows.Controls.TextEdit>("QueryFilter");
			this.QueryPtype = base.GetControl<global::Galbenia.Windows.Controls.Button>("QueryPtype");
			this.auditBill = base.GetControl<global::Galbenia.Windows.Controls.Button>("auditBill");
			this.btnPrint = base.GetControl<global::Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			this.acReport = base.GetControl<global::Galbenia.Windows.Controls.ReportAction>("acReport");
			this.auditBillProcess = base.GetControl<global::Galbenia.Windows.Controls.Button>("auditBillProcess");
			this.LoadAuditBill = base.GetControl<global::Galbenia.Windows.Controls.Button>("LoadAuditBill");
			this.LoadDraft = base.GetControl<global::Galbenia.Windows.Controls.Button>("LoadDraft");
			this.VaildataDraft = base.GetControl<global::Galbenia.Windows.Controls.Button>("VaildataDraft");
			this.VaildataSave = base.GetControl<global::Galbenia.Windows.Controls.Button>("VaildataSave");
			this.btnQueryAtype = base.GetControl<global::Galbenia.Windows.Controls.Button>("btnQueryAtype");
			this.btnClose = base.GetControl<global::Galbenia.Windows.Controls.CloseButton>("btnClose");
			#endregion

			ExpenseHappenBillAction _action = (ExpenseHappenBillAction)base.Action;

			#region Controller Event Bind
			this.Change += new EventHandler(_action.doFormChange);
			this.Closing += new EventHandler<global::System.ComponentModel.CancelEventArgs>(_action.doFormClose);
			this.ShowHeadDetail.Click += new EventHandler(_action.doShowHeadDetail);
			this.modifyBill.Click += new EventHandler(_action.doModiBill);
			this.RedWord.Click += new EventHandler(_action.doRedWord);
			this.btnBillLog.Click += new EventHandler(_action.dobtnBillLog);
			this.btnUpFile.Click += new EventHandler(_action.DoUpFile);
			this.btnPrintRecord.Click += new EventHandler(_action.dobtnPrintRecord);
			this.btnAddPrintCount.Click += new EventHandler(_action.doAddPrintCount);
			this.btnBillCustom.Click += new EventHandler(_action.doBillCustom);
			this.btnSendMessage.Click += new EventHandler(_action.doSendMessage);
			this.BillDate.Change += new EventHandler(_action.doDataChange);
			this.BillCode.Change += new EventHandler(_action.doDataChange);
			this.Employee.Change += new EventHandler(_action.doEtypeChange);
			this.Subsite.Change += new EventHandler(_action.doStypeChange);
			this.Department.Change += new EventHandler(_action.doDataChange);
			this.Currency.Change += new EventHandler(_action.CurrencyChange);
			this.ExchangeRate.Change += new EventHandler(_action.RateChange);
			this.Explain.Change += new EventHandler(_action.doExpDataChange);
			this.Explain.EnterPress += new EventHandler<EnterPressEventArgs>(_action.doExpEnterPress);
			this.Comment.Change += new EventHandler(_action.doComDataChange);
			this.Comment.EnterPress += new EventHandler<EnterPressEventArgs>(_action.doComEnterPress);
			this.Grid.NewRecord += new EventHandler<DataGridNewRecordEventArgs>(_action.doNewRecord);
			this.Grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(_action.doGridCellBeginEdit);
			this.Grid.SelectionBeforeChanged += new EventHandler(_action.doSelectionBeforeChanged);
			this.Grid.Change += new EventHandler(_action.doDataChange);
			xWNumberColumn1.Change += new EventHandler<ColumnChangeEventArgs>(_action.NtotalSPChange);
			xWNumberColumn2.Change += new EventHandler<ColumnChangeEventArgs>(_action.TotalSPChange);
			xWDynamicColumn1.BeforeNotifyConfig += new NotifyConfigEventHandler(_action.SaleBillAction_BeforeNotifyConfig);
			this.QueryFilter.EnterPress += new EventHandler<EnterPressEventArgs>(_action.doMultQueryPtype);
			this.QueryPtype.Click += new EventHandler(_action.doMultQueryPtype);
			this.auditBill.Click += new EventHandler(_action.DoChechBill);
			this.acReport.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(_action.doGetReportMasterData);
			this.auditBillProcess.Click += new EventHandler(_action.DoChechBillProcess);
			this.LoadAuditBill.Click += new EventHandler(_action.doLoadAuditBill);
			this.LoadDraft.Click += new EventHandler(_action.doLoadDraft);
			this.VaildataDraft.Click += new EventHandler(_action.doVaildata);
			this.VaildataSave.Click += new EventHandler(_action.doVaildata);
			this.btnQueryAtype.Click += new EventHandler(_action.doQueryAuditAtype);
			#endregion
		}
		#endregion

		public ExpenseHappenBillForm()
		{
		}
    }
}
