/*
 * Binds a bill-entry layout to typed fields and routes its form, header, grid and button events to
 * torbevioAction. Header controls report edits, with BillDate, BillCode and Department sharing
 * doDataChange while Employee, Subsite and Btype each get their own handler. The grid raises
 * new-record, cell-edit, selection and change events, and three number columns each report to a
 * separate handler. Form-level Change and Closing also go to the action, Closing with
 * CancelEventArgs so doFormClose can stop the form from closing.
 */
using System;
using System.Windows;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Utils;
namespace CarpaClient.Vch.test
{
    public class torbevioForm : Form
    {
        /// <summary>
        /// These hidden fields hold bill state in the layout; this class fetches them but never
        /// reads or writes them.
        /// </summary>
        internal HiddenField BillType;
        internal HiddenField BillNumberId;
        internal HiddenField CheckIndex;
        internal HiddenField hdnGridReadOnly;
        internal HiddenField PrintOrder;
        internal HiddenField PrintDraft;
        internal HiddenField UserConfig;
        internal HiddenField BaLanceDetails;
        internal HiddenField IfBalance;
        internal TextLabel Checke;
        internal TextLabel Checker;
        internal DateEdit BillDate;
        internal TextEdit BillCode;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit Subsite;
        internal XWSelectorEdit Department;
        internal XWSelectorEdit Btype;
        internal XWSelectorEdit Explain;
        internal XWSelectorEdit Comment;
        internal Button ShowHeadDetail;
        internal Button TestButton;
        internal XWGrid Grid;
        internal DropDownEdit UserCodeOrFullName;
        internal TextEdit QueryFilter;
        internal Button QueryPtype;
        internal Button auditBill;
        internal Button btnSendMessage;
        internal XWPrintButton btnPrint;
        /// <summary>
        /// acReport is a report action control rather than a visible input; its GetMasterData event
        /// is handed to the action to supply the report's master data.
        /// </summary>
        internal ReportAction acReport;
        internal Button auditBillProcess;
        internal Button LoadAuditBill;
        internal Button LoadDraft;
        internal Button VaildataDraft;
        internal Button VaildataSave;
        internal Button btnQueryAtype;
        /// <summary>
        /// btnClose is fetched but gets no handler here; the closing path this class wires is the
        /// form's Closing event.
        /// </summary>
        internal CloseButton btnClose;

        protected override void InitializeAction()
        {
            this.BillType = base.GetControl<HiddenField>("BillType");
            this.BillNumberId = base.GetControl<HiddenField>("BillNumberId");
            this.CheckIndex = base.GetControl<HiddenField>("CheckIndex");
            this.hdnGridReadOnly = base.GetControl<HiddenField>("hdnGridReadOnly");
            this.PrintOrder = base.GetControl<HiddenField>("PrintOrder");
            this.PrintDraft = base.GetControl<HiddenField>("PrintDraft");
            this.UserConfig = base.GetControl<HiddenField>("UserConfig");
            this.BaLanceDetails = base.GetControl<HiddenField>("BaLanceDetails");
            this.IfBalance = base.GetControl<HiddenField>("IfBalance");
            this.Checke = base.GetControl<TextLabel>("Checke");
            this.Checker = base.GetControl<TextLabel>("Checker");
            this.BillDate = base.GetControl<DateEdit>("BillDate");
            this.BillCode = base.GetControl<TextEdit>("BillCode");
            this.Employee = base.GetControl<XWSelectorEdit>("Employee");
            this.Subsite = base.GetControl<XWSelectorEdit>("Subsite");
            this.Department = base.GetControl<XWSelectorEdit>("Department");
            this.Btype = base.GetControl<XWSelectorEdit>("Btype");
            this.Explain = base.GetControl<XWSelectorEdit>("Explain");
            this.Comment = base.GetControl<XWSelectorEdit>("Comment");
            this.ShowHeadDetail = base.GetControl<Button>("ShowHeadDetail");
            this.TestButton = base.GetControl<Button>("TestButton");
            this.Grid = base.GetControl<XWGrid>("Grid");
            // The three number columns are held in locals only to attach their Change handlers,
            // and each must be fetched before the hookups below or its += would throw
            // NullReferenceException.
            XWNumberColumn Grid_xWNumberColumn1;
            Grid_xWNumberColumn1 = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            XWNumberColumn Grid_xWNumberColumn2;
            Grid_xWNumberColumn2 = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            XWNumberColumn Grid_xWNumberColumn3;
            Grid_xWNumberColumn3 = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            this.UserCodeOrFullName = base.GetControl<DropDownEdit>("UserCodeOrFullName");
            this.QueryFilter = base.GetControl<TextEdit>("QueryFilter");
            this.QueryPtype = base.GetControl<Button>("QueryPtype");
            this.auditBill = base.GetControl<Button>("auditBill");
            this.btnSendMessage = base.GetControl<Button>("btnSendMessage");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            this.acReport = base.GetControl<ReportAction>("acReport");
            this.auditBillProcess = base.GetControl<Button>("auditBillProcess");
            this.LoadAuditBill = base.GetControl<Button>("LoadAuditBill");
            this.LoadDraft = base.GetControl<Button>("LoadDraft");
            this.VaildataDraft = base.GetControl<Button>("VaildataDraft");
            this.VaildataSave = base.GetControl<Button>("VaildataSave");
            this.btnQueryAtype = base.GetControl<Button>("btnQueryAtype");
            this.btnClose = base.GetControl<CloseButton>("btnClose");
            // The cast throws if the layout is bound to an action other than torbevioAction.
            torbevioAction action = (torbevioAction)base.Action;
            // Form-wide events are wired first; Closing passes CancelEventArgs, so setting Cancel
            // in doFormClose keeps the form open.
            base.Change += new EventHandler(action.doFormChange);
            base.Closing += new EventHandler<System.ComponentModel.CancelEventArgs>(action.doFormClose);
            // doDataChange serves BillDate, BillCode, Department and the grid, so editing that
            // handler affects all four sources; it receives the raising control as its sender.
            this.BillDate.Change += new EventHandler(action.doDataChange);
            this.BillCode.Change += new EventHandler(action.doDataChange);
            this.Employee.Change += new EventHandler(action.doEtypeChange);
            this.Subsite.Change += new EventHandler(action.doStypeChange);
            this.Department.Change += new EventHandler(action.doDataChange);
            this.Btype.Change += new EventHandler(action.doBtypChange);
            // Explain and Comment each have a Change handler and a separate EnterPress handler, so
            // pressing Enter runs different code from editing the text.
            this.Explain.Change += new EventHandler(action.doExpDataChange);
            this.Explain.EnterPress += new EventHandler<EnterPressEventArgs>(action.doExpEnterPress);
            this.Comment.Change += new EventHandler(action.doComDataChange);
            this.Comment.EnterPress += new EventHandler<EnterPressEventArgs>(action.doComEnterPress);
            this.ShowHeadDetail.Click += new EventHandler(action.doShowHeadDetail);
            this.TestButton.Click += new EventHandler(action.doLoadDetails);
            // The grid hands the action a new-record event, a cell-begin-edit event and a
            // before-selection-change event, each with its own argument type.
            this.Grid.NewRecord += new EventHandler<DataGridNewRecordEventArgs>(action.doNewRecord);
            this.Grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
            this.Grid.SelectionBeforeChanged += new EventHandler(action.doSelectionBeforeChanged);
            this.Grid.Change += new EventHandler(action.doDataChange);
            // The columns are found only by their numbered names, so each handler is tied to
            // whichever column the layout gives that name.
            Grid_xWNumberColumn1.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doTotalChange);
            Grid_xWNumberColumn2.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doDiscountChange);
            Grid_xWNumberColumn3.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doDiscountTotalChange);
            // Pressing Enter in QueryFilter and clicking QueryPtype both run doMultQueryPtype,
            // giving one query two triggers.
            this.QueryFilter.EnterPress += new EventHandler<EnterPressEventArgs>(action.doMultQueryPtype);
            this.QueryPtype.Click += new EventHandler(action.doMultQueryPtype);
            // auditBill and auditBillProcess go to separate handlers, DoChechBill and
            // DoChechBillProcess.
            this.auditBill.Click += new EventHandler(action.DoChechBill);
            this.btnSendMessage.Click += new EventHandler(action.doSendMessage);
            this.acReport.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
            this.auditBillProcess.Click += new EventHandler(action.DoChechBillProcess);
            this.LoadAuditBill.Click += new EventHandler(action.doLoadAuditBill);
            this.LoadDraft.Click += new EventHandler(action.doLoadDraft);
            // VaildataDraft and VaildataSave share doVaildata; its sender argument is what tells
            // the two clicks apart.
            this.VaildataDraft.Click += new EventHandler(action.doVaildata);
            this.VaildataSave.Click += new EventHandler(action.doVaildata);
            this.btnQueryAtype.Click += new EventHandler(action.doQueryAuditAtype);

        }
    }
}
