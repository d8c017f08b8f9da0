/*
 * Binds the named controls of three bill forms to typed fields and connects their events to
 * handlers on each form's action object. Each InitializeAction first looks up controls by string
 * name with GetControl. It then casts the form's Action to one concrete action type and subscribes
 * that instance's methods to form, control, grid and column events. The lookups must come before
 * the subscriptions, because each subscription dereferences a field that stays null until its
 * lookup runs. MoneyChangeBillForm carries the full bill editor, DraftBillAudtingFilterForm binds
 * no controls, and BillIndexAuditRedWordForm wires a single confirm button.
 */
using System;
using System.Windows;
using Carpa;
using Galbenia.Windows.Controls;

namespace CarpaClient.Vch
{
    /// <summary>
    /// Holds no logic of its own: every event subscribed in InitializeAction goes to the
    /// MoneyChangeBillAction instance, so what a control does on change, click or Enter is decided
    /// in that action class, not here.
    /// </summary>
    public class MoneyChangeBillForm : Form
    { 

        #region Generated for XAML
        /// <summary>
        /// These fields are assigned only in InitializeAction; before it runs each one is null, so
        /// any code that reaches a member through them earlier fails with a NullReferenceException.
        /// </summary>
        internal HiddenField BillType;
        internal HiddenField BillNumberId;
        internal HiddenField CheckIndex;
        internal HiddenField hdnGridReadOnly;
        internal HiddenField PrintOrder;
        internal HiddenField PrintDraft;
        internal HiddenField UserConfig;
        internal HiddenField MultAtype;
        internal TextLabel Checke;
        internal TextLabel UpdateE;
        internal TextLabel Checker;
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
        internal VPanel pnlList;
        internal VPanel customPanel;
        /// <summary>
        /// The grid is declared as the project's FXGrid, but its NewRecord, CellBeginEdit,
        /// SelectionBeforeChanged and Change subscriptions below all go through a cast to the
        /// library DataGrid.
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
        internal ReportAction acReport;
        internal Button auditBillProcess;
        internal Button LoadAuditBill;
        internal Button LoadDraft;
        internal Button VaildataDraft;
        internal Button VaildataSave;
        internal Button btnQueryAtype;
        internal CloseButton btnClose;

        /// <summary>
        /// DebuggerNonUserCode marks this method as non-user code, so the debugger normally steps
        /// over it; a breakpoint inside is needed to stop here.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            // Each string key repeats its field name; renaming a field or its control without the
            // other breaks the pairing, and the mismatch only shows when this lookup runs.
            this.BillType = this.GetControl<HiddenField>("BillType");
            this.BillNumberId = this.GetControl<HiddenField>("BillNumberId");
            this.CheckIndex = this.GetControl<HiddenField>("CheckIndex");
            this.hdnGridReadOnly = this.GetControl<HiddenField>("hdnGridReadOnly");
            this.PrintOrder = this.GetControl<HiddenField>("PrintOrder");
            this.PrintDraft = this.GetControl<HiddenField>("PrintDraft");
            this.UserConfig = this.GetControl<HiddenField>("UserConfig");
            this.MultAtype = this.GetControl<HiddenField>("MultAtype");
            this.Checke = this.GetControl<TextLabel>("Checke");
            this.UpdateE = this.GetControl<TextLabel>("UpdateE");
            this.Checker = this.GetControl<TextLabel>("Checker");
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
            this.Employee = this.GetControl<XWSelectorEdit>("Employee");
            this.Subsite = this.GetControl<XWSelectorEdit>("Subsite");
            this.Department = this.GetControl<XWSelectorEdit>("Department");
            this.Currency = this.GetControl<DropDownEdit>("Currency");
            this.ExchangeRate = this.GetControl<NumberEdit>("ExchangeRate");
            this.Explain = this.GetControl<XWSelectorEdit>("Explain");
            this.Comment = this.GetControl<XWSelectorEdit>("Comment");
            this.pnlList = this.GetControl<VPanel>("pnlList");
            this.customPanel = this.GetControl<VPanel>("customPanel");
            this.Grid = this.GetControl<CarpaClient.Controls.FXGrid>("Grid");
            // The two number columns and the dynamic column are kept in locals, not fields, so
            // they are reachable only within this method, which is where their Change and
            // BeforeNotifyConfig handlers get attached.
            Galbenia.Windows.Controls.XWNumberColumn xWNumberColumn1 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn xWNumberColumn2 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            XWDynamicColumn xWDynamicColumn1 = this.GetControl<XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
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
            this.LoadAuditBill = this.GetControl<Button>("LoadAuditBill");
            this.LoadDraft = this.GetControl<Button>("LoadDraft");
            this.VaildataDraft = this.GetControl<Button>("VaildataDraft");
            this.VaildataSave = this.GetControl<Button>("VaildataSave");
            this.btnQueryAtype = this.GetControl<Button>("btnQueryAtype");
            this.btnClose = this.GetControl<CloseButton>("btnClose");
            // The form's Action is cast once and reused for every subscription; if it is not a
            // MoneyChangeBillAction the cast throws InvalidCastException and none of the handlers
            // below are attached.
            MoneyChangeBillAction moneyChangeBillActionInst = ((MoneyChangeBillAction)(this.Action));
            // Closing passes CancelEventArgs, so doFormClose can keep the form open by setting
            // Cancel to true.
            this.Change += new System.EventHandler(moneyChangeBillActionInst.doFormChange);
            this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(moneyChangeBillActionInst.doFormClose);
            // Each menu item click maps one to one onto its own action method; unlike the buttons
            // further down, MenuItem.Click is subscribed directly without a cast to a base type.
            this.ShowHeadDetail.Click += new System.EventHandler(moneyChangeBillActionInst.doShowHeadDetail);
            this.modifyBill.Click += new System.EventHandler(moneyChangeBillActionInst.doModiBill);
            this.RedWord.Click += new System.EventHandler(moneyChangeBillActionInst.doRedWord);
            this.btnBillLog.Click += new System.EventHandler(moneyChangeBillActionInst.dobtnBillLog);
            this.btnUpFile.Click += new System.EventHandler(moneyChangeBillActionInst.DoUpFile);
            this.btnPrintRecord.Click += new System.EventHandler(moneyChangeBillActionInst.dobtnPrintRecord);
            this.btnAddPrintCount.Click += new System.EventHandler(moneyChangeBillActionInst.doAddPrintCount);
            this.btnBillCustom.Click += new System.EventHandler(moneyChangeBillActionInst.doBillCustom);
            // From here on several sources share a handler: BillDate, BillCode, Department, Atype,
            // TotalInmoney and the grid's Change all call doDataChange, QueryFilter's Enter key
            // and QueryPtype's click both call doMultQueryPtype, and VaildataDraft and
            // VaildataSave both call doVaildata, so any difference in behaviour between those
            // sources has to come from the sender argument.
            this.btnSendMessage.Click += new System.EventHandler(moneyChangeBillActionInst.doSendMessage);
            ((Galbenia.Windows.Controls.EditBase)(this.BillDate)).Change += new System.EventHandler(moneyChangeBillActionInst.doDataChange);
            ((Galbenia.Windows.Controls.EditBase)(this.BillCode)).Change += new System.EventHandler(moneyChangeBillActionInst.doDataChange);
            ((Galbenia.Windows.Controls.EditBase)(this.Employee)).Change += new System.EventHandler(moneyChangeBillActionInst.doEtypeChange);
            ((Galbenia.Windows.Controls.EditBase)(this.Subsite)).Change += new System.EventHandler(moneyChangeBillActionInst.doStypeChange);
            ((Galbenia.Windows.Controls.EditBase)(this.Department)).Change += new System.EventHandler(moneyChangeBillActionInst.doDataChange);
            ((Galbenia.Windows.Controls.EditBase)(this.Currency)).Change += new System.EventHandler(moneyChangeBillActionInst.CurrencyChange);
            ((Galbenia.Windows.Controls.EditBase)(this.ExchangeRate)).Change += new System.EventHandler(moneyChangeBillActionInst.RateChange);
            ((Galbenia.Windows.Controls.EditBase)(this.Explain)).Change += new System.EventHandler(moneyChangeBillActionInst.doExpDataChange);
            ((Galbenia.Windows.Controls.TextEditBase)(this.Explain)).EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(moneyChangeBillActionInst.doExpEnterPress);
            ((Galbenia.Windows.Controls.EditBase)(this.Comment)).Change += new System.EventHandler(moneyChangeBillActionInst.doComDataChange);
            ((Galbenia.Windows.Controls.TextEditBase)(this.Comment)).EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(moneyChangeBillActionInst.doComEnterPress);
            ((Galbenia.Windows.Controls.DataGrid)(this.Grid)).NewRecord += new System.EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(moneyChangeBillActionInst.doNewRecord);
            ((Galbenia.Windows.Controls.DataGrid)(this.Grid)).CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(moneyChangeBillActionInst.doGridCellBeginEdit);
            ((Galbenia.Windows.Controls.DataGrid)(this.Grid)).SelectionBeforeChanged += new System.EventHandler(moneyChangeBillActionInst.doSelectionBeforeChanged);
            ((Galbenia.Windows.Controls.DataGrid)(this.Grid)).Change += new System.EventHandler(moneyChangeBillActionInst.doDataChange);
            ((Galbenia.Windows.Controls.Column)(xWNumberColumn1)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(moneyChangeBillActionInst.NtotalSPChange);
            ((Galbenia.Windows.Controls.Column)(xWNumberColumn2)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(moneyChangeBillActionInst.TotalSPChange);
            // The dynamic column's BeforeNotifyConfig uses the library's NotifyConfigEventHandler
            // delegate rather than EventHandler, so the subscribed action method's signature must
            // match that delegate or this line stops compiling.
            xWDynamicColumn1.BeforeNotifyConfig += new Galbenia.Windows.Controls.NotifyConfigEventHandler(moneyChangeBillActionInst.SaleBillAction_BeforeNotifyConfig);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.MultAtypeSelect)).Click += new System.EventHandler(moneyChangeBillActionInst.doMultAtypeSelect);
            ((Galbenia.Windows.Controls.EditBase)(this.Atype)).Change += new System.EventHandler(moneyChangeBillActionInst.doDataChange);
            ((Galbenia.Windows.Controls.EditBase)(this.TotalInmoney)).Change += new System.EventHandler(moneyChangeBillActionInst.doDataChange);
            ((Galbenia.Windows.Controls.TextEditBase)(this.QueryFilter)).EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(moneyChangeBillActionInst.doMultQueryPtype);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.QueryPtype)).Click += new System.EventHandler(moneyChangeBillActionInst.doMultQueryPtype);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.auditBill)).Click += new System.EventHandler(moneyChangeBillActionInst.DoChechBill);
            // This subscription sits on a ReportAction rather than a control: the report's
            // master-data request reaches doGetReportMasterData through
            // ReportGetMasterDataEventArgs.
            this.acReport.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(moneyChangeBillActionInst.doGetReportMasterData);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.auditBillProcess)).Click += new System.EventHandler(moneyChangeBillActionInst.DoChechBillProcess);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.LoadAuditBill)).Click += new System.EventHandler(moneyChangeBillActionInst.doLoadAuditBill);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.LoadDraft)).Click += new System.EventHandler(moneyChangeBillActionInst.doLoadDraft);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.VaildataDraft)).Click += new System.EventHandler(moneyChangeBillActionInst.doVaildata);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.VaildataSave)).Click += new System.EventHandler(moneyChangeBillActionInst.doVaildata);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnQueryAtype)).Click += new System.EventHandler(moneyChangeBillActionInst.doQueryAuditAtype);
        }
        #endregion
    }
    /// <summary>
    /// A form with no bound controls and no event subscriptions; its only setup step is casting its
    /// Action.
    /// </summary>
    public class DraftBillAudtingFilterForm : Form
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            // The cast still checks the action type: a form created with any action other than
            // DraftBillAudtingFilterAction throws InvalidCastException here.
            DraftBillAudtingFilterAction actionInstance = ((DraftBillAudtingFilterAction)(this.Action));
        }
        
    }
    /// <summary>
    /// Binds an amount field, a reason field and an OK button, and sends only the button click to
    /// the action; ntotal and redreason raise no events bound here, so any use of their values
    /// happens inside the action rather than through change handlers.
    /// </summary>
    public class BillIndexAuditRedWordForm : Form
    {
        /// <summary>
        /// These field types are written fully qualified, but they resolve to the same
        /// Galbenia.Windows.Controls types imported by the using directive at the top.
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit ntotal;
        internal Galbenia.Windows.Controls.TextEdit redreason;
        internal Galbenia.Windows.Controls.Button btnOk;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            // GetControl is generic, so each lookup returns the control already typed as
            // NumberEdit, TextEdit or Button, with no cast at the call site.
            this.ntotal = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("ntotal");
            this.redreason = this.GetControl<Galbenia.Windows.Controls.TextEdit>("redreason");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            // btnOk is looked up on the line above, so the field is set by the time Click is
            // subscribed; moving this wiring above the lookups would dereference null.
            BillIndexAuditRedWordAction gatheringActINSAction = ((BillIndexAuditRedWordAction)(this.Action));
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnOk)).Click += new System.EventHandler(gatheringActINSAction.doConfirm);
        }
    }

}
