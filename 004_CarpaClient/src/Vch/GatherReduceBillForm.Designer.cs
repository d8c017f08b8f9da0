namespace CarpaClient.Vch
{
    using Galbenia.Windows.Controls;
    
    
    /// <summary>
    /// GatherReduceBillForm 控件集
    /// </summary>
    public partial class GatherReduceBillForm : Form
    {
        internal Galbenia.Windows.Controls.Label lblTitle;
        
        internal Galbenia.Windows.Controls.HiddenField BillType;
        
        internal Galbenia.Windows.Controls.HiddenField BillNumberId;
        
        internal Galbenia.Windows.Controls.HiddenField CheckIndex;
        
        internal Galbenia.Windows.Controls.HiddenField hdnGridReadOnly;
        
        internal Galbenia.Windows.Controls.HiddenField PrintOrder;
        
        internal Galbenia.Windows.Controls.HiddenField PrintDraft;
        
        internal Galbenia.Windows.Controls.HiddenField UserConfig;
        
        internal Galbenia.Windows.Controls.HiddenField isini;
        
        internal Galbenia.Windows.Controls.TextLabel Checke;
        
        internal Galbenia.Windows.Controls.TextLabel Checker;
        
        internal Galbenia.Windows.Controls.TextLabel UpdateE;
        
        internal Galbenia.Windows.Controls.TextLabel Tallyer;
        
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
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Atypeid1CanSelect;

        internal Galbenia.Windows.Controls.NumberEdit ChargeOffTotal;

        internal Galbenia.Windows.Controls.NumberEdit NChargeOffTotal;

        internal Galbenia.Windows.Controls.VPanel pnlList;
        
        internal Galbenia.Windows.Controls.VPanel customPanel;
        
        internal CarpaClient.Controls.FXGrid Grid;
        
        internal Galbenia.Windows.Controls.DropDownEdit UserCodeOrFullName;
        
        internal Galbenia.Windows.Controls.TextEdit QueryFilter;
        
        internal Galbenia.Windows.Controls.Button QueryPtype;
        
        internal Galbenia.Windows.Controls.Button auditBill;
        
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        
        internal Galbenia.Windows.Controls.ReportAction acReport;
        
        internal Galbenia.Windows.Controls.Button auditBillProcess;
        
        internal Galbenia.Windows.Controls.Button LoadAuditBill;
        
        internal Galbenia.Windows.Controls.Button LoadDraft;
        
        internal Galbenia.Windows.Controls.Button VaildataDraft;

        internal Galbenia.Windows.Controls.Button VaildataSave;
        
        internal Galbenia.Windows.Controls.Button btnQueryAtype;

        internal Galbenia.Windows.Controls.CloseButton btnClose;

        internal Galbenia.Windows.Controls.Button Import; 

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
            this.Checker = this.GetControl<Galbenia.Windows.Controls.TextLabel>("Checker");
            this.UpdateE = this.GetControl<Galbenia.Windows.Controls.TextLabel>("UpdateE");
            this.Tallyer = this.GetControl<Galbenia.Windows.Controls.TextLabel>("Tallyer");
            this.BillAssistant = this.GetControl<Galbenia.Windows.Controls.XWMenuButton>("BillAssistant");
            this.pmDropDown = this.GetControl<Galbenia.Windows.Controls.PopupMenu>("pmDropDown");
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
            this.Employee = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            this.Subsite = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
            this.Department = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Department");
            this.Currency = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Currency");
            this.ExchangeRate = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("ExchangeRate");
            this.Explain = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
            this.Comment = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
            this.Atypeid1CanSelect = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Atypeid1CanSelect");
            this.ChargeOffTotal = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("ChargeOffTotal");
            this.NChargeOffTotal = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("NChargeOffTotal");
            this.pnlList = this.GetControl<Galbenia.Windows.Controls.VPanel>("pnlList");
            this.customPanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("customPanel");
            this.Grid = this.GetControl<CarpaClient.Controls.FXGrid>("Grid");
            Galbenia.Windows.Controls.XWNumberColumn columnNCompleteTotal = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn columnCompleteTotal = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            Galbenia.Windows.Controls.XWNumberColumn columnChargeOff = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            this.UserCodeOrFullName = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("UserCodeOrFullName");
            this.QueryFilter = this.GetControl<Galbenia.Windows.Controls.TextEdit>("QueryFilter");
            this.QueryPtype = this.GetControl<Galbenia.Windows.Controls.Button>("QueryPtype");
            this.auditBill = this.GetControl<Galbenia.Windows.Controls.Button>("auditBill");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.acReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("acReport");
            this.auditBillProcess = this.GetControl<Galbenia.Windows.Controls.Button>("auditBillProcess");
            this.LoadAuditBill = this.GetControl<Galbenia.Windows.Controls.Button>("LoadAuditBill");
            this.LoadDraft = this.GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
            this.VaildataDraft = this.GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
            this.VaildataSave = this.GetControl<Galbenia.Windows.Controls.Button>("VaildataSave");
            this.btnQueryAtype = this.GetControl<Galbenia.Windows.Controls.Button>("btnQueryAtype");
            this.btnClose = this.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
            this.Import = this.GetControl<Galbenia.Windows.Controls.Button>("Import");
            SelneFen.Vch.GatherReduceBillAction thisAction = ((SelneFen.Vch.GatherReduceBillAction)(this.Action));
            this.Change += new System.EventHandler(thisAction.doFormChange);
            this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(thisAction.doFormClose);
            this.Loaded += new System.EventHandler(thisAction.OnLoaded);
            this.ShowHeadDetail.Click += new System.EventHandler(thisAction.doShowHeadDetail);
            this.modifyBill.Click += new System.EventHandler(thisAction.doModiBill);
            this.RedWord.Click += new System.EventHandler(thisAction.doRedWord);
            this.btnBillLog.Click += new System.EventHandler(thisAction.dobtnBillLog);
            this.btnUpFile.Click += new System.EventHandler(thisAction.DoUpFile);
            this.btnPrintRecord.Click += new System.EventHandler(thisAction.dobtnPrintRecord);
            this.btnAddPrintCount.Click += new System.EventHandler(thisAction.doAddPrintCount);
            this.btnBillCustom.Click += new System.EventHandler(thisAction.doBillCustom);
            this.btnSendMessage.Click += new System.EventHandler(thisAction.doSendMessage);
            this.BillDate.Change += new System.EventHandler(thisAction.doDataChange);
            this.BillCode.Change += new System.EventHandler(thisAction.doDataChange);
            this.Employee.Change += new System.EventHandler(thisAction.doEtypeChange);
            this.Subsite.Change += new System.EventHandler(thisAction.doStypeChange);
            this.Department.Change += new System.EventHandler(thisAction.doDataChange);
            this.Currency.Change += new System.EventHandler(thisAction.CurrencyChange);
            this.ExchangeRate.Change += new System.EventHandler(thisAction.RateChange);
            this.Explain.Change += new System.EventHandler(thisAction.doExpDataChange);
            this.Explain.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(thisAction.doExpEnterPress);
            this.Comment.Change += new System.EventHandler(thisAction.doComDataChange);
            this.Comment.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(thisAction.doComEnterPress);
            this.NChargeOffTotal.Change += new System.EventHandler(thisAction.ChangeChargeOffTotal);
            this.Grid.NewRecord += new System.EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(thisAction.doNewRecord);
            this.Grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(thisAction.doGridCellBeginEdit);
            this.Grid.SelectionBeforeChanged += new System.EventHandler(thisAction.doSelectionBeforeChanged);
            this.Grid.Change += new System.EventHandler(thisAction.doDataChange);
            columnNCompleteTotal.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(thisAction.NtotalSPChange);
            columnCompleteTotal.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(thisAction.TotalSPChange);
            columnChargeOff.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(thisAction.doColumnNCompleteTotalChange);
            this.QueryPtype.Click += new System.EventHandler(thisAction.doMultQueryPtype);
            this.auditBill.Click += new System.EventHandler(thisAction.DoChechBill);
            this.acReport.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(thisAction.doGetReportMasterData);
            this.auditBillProcess.Click += new System.EventHandler(thisAction.DoChechBillProcess);
            this.LoadAuditBill.Click += new System.EventHandler(thisAction.doLoadAuditBill);
            this.LoadDraft.Click += new System.EventHandler(thisAction.doLoadDraft);
            this.VaildataDraft.Click += new System.EventHandler(thisAction.doVaildata);
            this.VaildataSave.Click += new System.EventHandler(thisAction.doVaildata);
            this.btnQueryAtype.Click += new System.EventHandler(thisAction.doQueryAuditAtype);
            this.Import.Click += new System.EventHandler(thisAction.ImportData);
        }
    }
}
