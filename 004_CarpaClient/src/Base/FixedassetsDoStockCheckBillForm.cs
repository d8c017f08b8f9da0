/*
 * Fetches the header, hidden-state, editor, grid, print, report, query and close controls of a
 * bill form, then wires form-level, editor, grid, column and report events to
 * FixedassetsDoStockCheckBillAction. Closing and Loaded are subscribed on the form itself, not on
 * a child control. Several editors share doDataChange, while Subsite, Employee, Explain and
 * Comment each have their own handlers. Explain and Comment react to both value change and Enter.
 * btnPrint and btnClose are fetched and stored, but no handler is attached to them here.
 */
namespace CarpaClient.Base {
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;
    using Label = Galbenia.Windows.Controls.Label;
    using Button = Galbenia.Windows.Controls.Button;
    
    
    public partial class FixedassetsDoStockCheckBillForm : Form {
        
        internal Label lblTitle;
        
        internal HiddenField BillType;
        
        internal HiddenField BillNumberId;
        
        internal HiddenField CheckIndex;
        
        internal HiddenField hdnGridReadOnly;
        
        internal HiddenField PrintOrder;
        
        internal HiddenField PrintDraft;
        
        internal HiddenField UserConfig;
        
        internal HiddenField State;
        
        internal VPanel BillTop;
        
        internal DateEdit BillDate;
        
        internal TextEdit BillCode;
        
        internal XWSelectorEdit Subsite;
        
        internal XWSelectorEdit Employee;
        
        internal XWSelectorEdit Department;
        
        internal TextEdit entryCode;
        
        internal TextEdit BillState;
        
        internal XWSelectorEdit Explain;
        
        internal XWSelectorEdit Comment;
        
        internal VPanel pnlList;
        
        internal VPanel customPanel;
        
        internal XWGrid Grid;
        
        internal XWPrintButton btnPrint;
        
        internal Button btnQueryAtype;
        
        internal CloseButton btnClose;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.lblTitle = this.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
            this.BillType = this.GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
            this.BillNumberId = this.GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
            this.CheckIndex = this.GetControl<Galbenia.Windows.Controls.HiddenField>("CheckIndex");
            this.hdnGridReadOnly = this.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnGridReadOnly");
            this.PrintOrder = this.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintOrder");
            this.PrintDraft = this.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintDraft");
            this.UserConfig = this.GetControl<Galbenia.Windows.Controls.HiddenField>("UserConfig");
            // The hidden fields fetched above get no event handlers; they are only stored.
            this.State = this.GetControl<Galbenia.Windows.Controls.HiddenField>("State");
            this.BillTop = this.GetControl<Galbenia.Windows.Controls.VPanel>("BillTop");
            this.BillDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate");
            this.BillCode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
            this.Subsite = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
            this.Employee = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            this.Department = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Department");
            this.entryCode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("entryCode");
            this.BillState = this.GetControl<Galbenia.Windows.Controls.TextEdit>("BillState");
            this.Explain = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
            this.Comment = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
            // The import button is held only in a local; its click is subscribed to doImport
            // below.
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.pnlList = this.GetControl<Galbenia.Windows.Controls.VPanel>("pnlList");
            this.customPanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("customPanel");
            this.Grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid");
            // Grid column fetched by its own key and kept in a local; only its Change event is
            // used, further down.
            Galbenia.Windows.Controls.DropDownColumn dropDownColumn1 = this.GetControl<Galbenia.Windows.Controls.DropDownColumn>("__卍Grid卍dropDownColumn1");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            // A report action kept only as a local; its GetMasterData event is the only hook wired
            // for it.
            Galbenia.Windows.Controls.ReportAction reportAction1 = this.GetControl<Galbenia.Windows.Controls.ReportAction>("__reportAction1");
            this.btnQueryAtype = this.GetControl<Galbenia.Windows.Controls.Button>("btnQueryAtype");
            this.btnClose = this.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
            FixedassetsDoStockCheckBillAction action = ((FixedassetsDoStockCheckBillAction)(this.Action));
            // Closing passes CancelEventArgs, the standard .NET type whose Cancel flag lets a
            // handler ask for the close to be stopped.
            this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doClosePage);
            // Loaded goes to doLoaded on the form itself, separately from the control
            // subscriptions that follow.
            this.Loaded += new System.EventHandler(action.doLoaded);
            // BillDate, BillCode and Department all share doDataChange, so that method cannot tell
            // which of the three changed unless it checks the sender.
            this.BillDate.Change += new System.EventHandler(action.doDataChange);
            this.BillCode.Change += new System.EventHandler(action.doDataChange);
            // Subsite and Employee each get their own handler instead of the shared doDataChange.
            this.Subsite.Change += new System.EventHandler(action.doStypeChange);
            this.Employee.Change += new System.EventHandler(action.doEtypeChange);
            this.Department.Change += new System.EventHandler(action.doDataChange);
            // entryCode reacts only to Enter, not to Change.
            this.entryCode.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.DoEntryCodeEnter);
            // Explain and Comment each get a pair of handlers, one for value change and one for
            // Enter; the two pairs are separate methods.
            this.Explain.Change += new System.EventHandler(action.doExpDataChange);
            this.Explain.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doExpEnterPress);
            this.Comment.Change += new System.EventHandler(action.doComDataChange);
            this.Comment.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doComEnterPress);
            button1.Click += new System.EventHandler(action.doImport);
            // RowRendering runs per grid row with DataGridRowRenderingEventArgs.
            this.Grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.RowRendering);
            // The drop-down column's change uses ColumnChangeEventArgs, a different argument type
            // from the editors' Change events.
            dropDownColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.DropDownChange);
            // doGetReportMasterData receives ReportGetMasterDataEventArgs whenever the report
            // action raises GetMasterData.
            reportAction1.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
            // btnQueryAtype's click runs doVaildata, the method name as it stands on the action.
            this.btnQueryAtype.Click += new System.EventHandler(action.doVaildata);
        }
    }
}
