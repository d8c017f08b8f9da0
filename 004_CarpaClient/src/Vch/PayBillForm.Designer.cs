using Galbenia.Windows.Controls;
using Galbenia.Windows;
using CarpaClient.Controls;
using CarpaClient;
namespace CarpaClient.Vch {
    public class PayBillForm : Form {
		internal HiddenField BillType;

		internal HiddenField BillNumberId;

		internal HiddenField CheckIndex;

		internal HiddenField hdnGridReadOnly;

		internal HiddenField PrintOrder;

		internal HiddenField PrintDraft;

		internal HiddenField UserConfig;

		internal HiddenField BaLanceDetails;

		internal HiddenField IfBalance;

		internal HiddenField smsaraptotal;

		internal TextLabel BtypeArAp;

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

		internal XWSelectorEdit Subsite;

		internal XWSelectorEdit Btype;

		internal XWSelectorEdit Denominated;

		internal XWSelectorEdit Employee;

		internal XWSelectorEdit Department;

		internal DropDownEdit Currency;

		internal NumberEdit ExchangeRate;

		internal XWSelectorEdit Atypeid1CanSelect;

		internal XWSelectorEdit Explain;

		internal XWSelectorEdit Comment;

		internal TextLabel araptotal;

		internal TextLabel ysyftotal;

		internal VPanel pnlList;

		internal VPanel customPanel;

		internal FXGrid Grid;

		internal DropDownEdit UserCodeOrFullName;

		internal TextEdit QueryFilter;

		internal Button QueryPtype;

		internal NumberEdit Preference;

		internal Button btnBalance;

		internal Button btnBalanceProcess;

		internal Button auditBill;

		internal XWPrintButton btnPrint;

		internal ReportAction acReport;

		internal Button auditBillProcess;

		internal Button LoadOrder;

		internal Button LoadAuditBill;

		internal Button LoadDraft;

		internal Button VaildataDraft;

		internal Button VaildataSave;

		internal Button btnQueryAtype;

		internal CloseButton btnClose;

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction() {
			this.BillType = this.GetControl<HiddenField>("BillType");
			this.BillNumberId = this.GetControl<HiddenField>("BillNumberId");
			this.CheckIndex = this.GetControl<HiddenField>("CheckIndex");
			this.hdnGridReadOnly = this.GetControl<HiddenField>("hdnGridReadOnly");
			this.PrintOrder = this.GetControl<HiddenField>("PrintOrder");
			this.PrintDraft = this.GetControl<HiddenField>("PrintDraft");
			this.UserConfig = this.GetControl<HiddenField>("UserConfig");
			this.BaLanceDetails = this.GetControl<HiddenField>("BaLanceDetails");
			this.IfBalance = this.GetControl<HiddenField>("IfBalance");
			this.smsaraptotal = this.GetControl<HiddenField>("smsaraptotal");
			this.BtypeArAp = this.GetControl<TextLabel>("BtypeArAp");
			this.Checke = this.GetControl<TextLabel>("Checke");
			this.Checker = this.GetControl<TextLabel>("Checker");
			this.UpdateE = this.GetControl<TextLabel>("UpdateE");
			this.Tallyer = this.GetControl<TextLabel>("Tallyer");
			this.BillAssistant = this.GetControl<XWMenuButton>("BillAssistant");
			this.pmDropDown = this.GetControl<PopupMenu>("pmDropDown");
			this.ShowHeadDetail = this.GetControl<MenuItem>("ShowHeadDetail");
			this.modifyBill = this.GetControl<MenuItem>("modifyBill");
			this.RedWord = this.GetControl<MenuItem>("RedWord");
			this.btnBillLog = this.GetControl<MenuItem>("btnBillLog");
			this.btnUpFile = this.GetControl<MenuItem>("btnUpFile");
			this.btnPrintRecord = this.GetControl<MenuItem>("btnPrintRecord");
			this.btnAddPrintCount = this.GetControl<MenuItem>("btnAddPrintCount");
			this.btnBillCustom = this.GetControl<MenuItem>("btnBillCustom");
			this.btnSendMessage = this.GetControl<MenuItem>("btnSendMessage");
			this.FlowPanelParent = this.GetControl<VPanel>("FlowPanelParent");
			this.FlowPanel = this.GetControl<FlowPanel>("FlowPanel");
			this.BillDate = this.GetControl<DateEdit>("BillDate");
			this.BillCode = this.GetControl<TextEdit>("BillCode");
			this.Subsite = this.GetControl<XWSelectorEdit>("Subsite");
			this.Btype = this.GetControl<XWSelectorEdit>("Btype");
			this.Denominated = this.GetControl<XWSelectorEdit>("Denominated");
			this.Employee = this.GetControl<XWSelectorEdit>("Employee");
			this.Department = this.GetControl<XWSelectorEdit>("Department");
			this.Currency = this.GetControl<DropDownEdit>("Currency");
			this.ExchangeRate = this.GetControl<NumberEdit>("ExchangeRate");
			this.Atypeid1CanSelect = this.GetControl<XWSelectorEdit>("Atypeid1CanSelect");
			this.Explain = this.GetControl<XWSelectorEdit>("Explain");
			this.Comment = this.GetControl<XWSelectorEdit>("Comment");
			this.araptotal = this.GetControl<TextLabel>("araptotal");
			this.ysyftotal = this.GetControl<TextLabel>("ysyftotal");
			this.pnlList = this.GetControl<VPanel>("pnlList");
			this.customPanel = this.GetControl<VPanel>("customPanel");
			Hotkey __hotkey1 = this.GetControl<Hotkey>("__hotkey1");
			this.Grid = this.GetControl<FXGrid>("Grid");
			XWNumberColumn __卍Grid卍xWNumberColumn1 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn1");
			XWNumberColumn __卍Grid卍xWNumberColumn2 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn2");
			XWDynamicColumn __卍Grid卍xWDynamicColumn1 = this.GetControl<XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
			this.UserCodeOrFullName = this.GetControl<DropDownEdit>("UserCodeOrFullName");
			this.QueryFilter = this.GetControl<TextEdit>("QueryFilter");
			this.QueryPtype = this.GetControl<Button>("QueryPtype");
			this.Preference = this.GetControl<NumberEdit>("Preference");
			this.btnBalance = this.GetControl<Button>("btnBalance");
			this.btnBalanceProcess = this.GetControl<Button>("btnBalanceProcess");
			this.auditBill = this.GetControl<Button>("auditBill");
			this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
			this.acReport = this.GetControl<ReportAction>("acReport");
			this.auditBillProcess = this.GetControl<Button>("auditBillProcess");
			this.LoadOrder = this.GetControl<Button>("LoadOrder");
			this.LoadAuditBill = this.GetControl<Button>("LoadAuditBill");
			this.LoadDraft = this.GetControl<Button>("LoadDraft");
			this.VaildataDraft = this.GetControl<Button>("VaildataDraft");
			this.VaildataSave = this.GetControl<Button>("VaildataSave");
			this.btnQueryAtype = this.GetControl<Button>("btnQueryAtype");
			this.btnClose = this.GetControl<CloseButton>("btnClose");
			PayBillAction __action = ((PayBillAction)(this.Action));
			this.Change += new System.EventHandler(__action.doFormChange);
			this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(__action.doFormClose);
			this.ShowHeadDetail.Click += new System.EventHandler(__action.doShowHeadDetail);
			this.modifyBill.Click += new System.EventHandler(__action.doModiBill);
			this.RedWord.Click += new System.EventHandler(__action.doRedWord);
			this.btnBillLog.Click += new System.EventHandler(__action.dobtnBillLog);
			this.btnUpFile.Click += new System.EventHandler(__action.DoUpFile);
			this.btnPrintRecord.Click += new System.EventHandler(__action.dobtnPrintRecord);
			this.btnAddPrintCount.Click += new System.EventHandler(__action.doAddPrintCount);
			this.btnBillCustom.Click += new System.EventHandler(__action.doBillCustom);
			this.btnSendMessage.Click += new System.EventHandler(__action.doSendMessage);
			this.BillDate.Change += new System.EventHandler(__action.doDataChange);
			this.BillCode.Change += new System.EventHandler(__action.doDataChange);
			this.Subsite.Change += new System.EventHandler(__action.doStypeChange);
			this.Subsite.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(__action.doStypeSelectorSelected);
			this.Btype.Change += new System.EventHandler(__action.doDataChange);
			this.Btype.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(__action.doBtypeSelectorSelected);
			this.Denominated.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(__action.doBtypeSelectorSelected);
			this.Employee.Change += new System.EventHandler(__action.doEtypeChange);
			this.Employee.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(__action.doEmployeeSelectorSelected);
			this.Department.Change += new System.EventHandler(__action.doDataChange);
			this.Currency.Change += new System.EventHandler(__action.CurrencyChange);
			this.ExchangeRate.Change += new System.EventHandler(__action.RateChange);
			this.Explain.Change += new System.EventHandler(__action.doExpDataChange);
			this.Explain.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(__action.doExpEnterPress);
			this.Comment.Change += new System.EventHandler(__action.doComDataChange);
			this.Comment.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(__action.doComEnterPress);
			__hotkey1.Execute += new System.EventHandler(__action.doGetBtypeArAp);
			this.Grid.NewRecord += new System.EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(__action.doNewRecord);
			this.Grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(__action.doGridCellBeginEdit);
			this.Grid.SelectionBeforeChanged += new System.EventHandler(__action.doSelectionBeforeChanged);
			this.Grid.Change += new System.EventHandler(__action.doDataChange);
			this.Grid.RowDeleted += new System.EventHandler(__action.RowDeleted);
			__卍Grid卍xWNumberColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__action.NtotalSPChange);
			__卍Grid卍xWNumberColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__action.TotalSPChange);
			__卍Grid卍xWDynamicColumn1.BeforeNotifyConfig += new Galbenia.Windows.Controls.NotifyConfigEventHandler(__action.SaleBillAction_BeforeNotifyConfig);
			this.QueryFilter.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(__action.doMultQueryPtype);
			this.QueryPtype.Click += new System.EventHandler(__action.doMultQueryPtype);
			this.Preference.Change += new System.EventHandler(__action.doDataChange);
			this.btnBalance.Click += new System.EventHandler(__action.doBalance);
			this.btnBalanceProcess.Click += new System.EventHandler(__action.doShowBalance);
			this.auditBill.Click += new System.EventHandler(__action.DoChechBill);
			this.acReport.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(__action.doGetReportMasterData);
			this.auditBillProcess.Click += new System.EventHandler(__action.DoChechBillProcess);
			this.LoadOrder.Click += new System.EventHandler(__action.LoadOrder);
			this.LoadAuditBill.Click += new System.EventHandler(__action.doLoadAuditBill);
			this.LoadDraft.Click += new System.EventHandler(__action.doLoadDraft);
			this.VaildataDraft.Click += new System.EventHandler(__action.doVaildata);
			this.VaildataSave.Click += new System.EventHandler(__action.doVaildata);
			this.btnQueryAtype.Click += new System.EventHandler(__action.doQueryAuditAtype);
		}
    }
}
