/*
 * Connects a delivery-apply bill form's controls to a DeliveryApplyBillAction that handles their
 * events. During initialization the form resolves each named control once, storing header editors,
 * hidden values, menus, panels, the detail grid and buttons in fields, while the grid's columns
 * are held only as locals. It then wires form-level, header, grid, column, report and button
 * events to the action, so behavior runs in the action and this class only holds references. The
 * fields stay null until InitializeAction has run, so code reading them must run after it.
 */
namespace CarpaClient.Stock {
    using System;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using CarpaClient.Controls;
    using Galbenia.Windows.Controls;
    using System.ComponentModel;
    
    
    public class DeliveryApplyBillForm : Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// The five hidden fields below get no handlers in this class; they are internal, so other
        /// code in the assembly can read or set them through the form.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField BillNumberId;
        
        internal Galbenia.Windows.Controls.HiddenField BillType;
        
        internal Galbenia.Windows.Controls.HiddenField UserConfig;
        
        internal Galbenia.Windows.Controls.HiddenField hdnGridReadOnly;
        
        internal Galbenia.Windows.Controls.HiddenField BillState;
        
        /// <summary>
        /// Checke and Checker are separate labels with separate lookup names; neither gets a
        /// handler here.
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel Checke;
        
        internal Galbenia.Windows.Controls.TextLabel Checker;
        
        /// <summary>
        /// The drop-down button and its popup menu get no handlers; only the three menu items below
        /// have their Click wired to the action.
        /// </summary>
        internal Galbenia.Windows.Controls.XWMenuButton btnDropDown;
        
        internal Galbenia.Windows.Controls.PopupMenu pmDropDown;
        
        internal Galbenia.Windows.Controls.MenuItem ShowHeadDetail;
        
        internal Galbenia.Windows.Controls.MenuItem btnSendMessage;
        
        internal Galbenia.Windows.Controls.MenuItem btnUpFile;
        
        /// <summary>
        /// The panels below receive no events here and are looked up only so the form keeps
        /// references to them.
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel FlowPanelParent;
        
        internal Galbenia.Windows.Controls.FlowPanel FlowPanel;
        
        /// <summary>
        /// Date, code and department share the doDataChange handler, while subsite, employee, the
        /// two stock selectors, Explain and Comment each route to handlers of their own.
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit BillDate;
        
        internal Galbenia.Windows.Controls.TextEdit BillCode;

        internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;

        internal Galbenia.Windows.Controls.XWSelectorEdit Department;

        /// <summary>
        /// StockIn and StockOut share doKtypeChange, so that handler receives both and can tell
        /// them apart only by its sender or arguments.
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit StockIn;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit StockOut;

        internal Galbenia.Windows.Controls.XWSelectorEdit Explain;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Comment;
        
        /// <summary>
        /// entryCode reacts only to EnterPress, not to Change.
        /// </summary>
        internal Galbenia.Windows.Controls.TextEdit entryCode;
        
        internal Galbenia.Windows.Controls.VPanel pnlList;
        
        internal Galbenia.Windows.Controls.VPanel customPanel;
        
        /// <summary>
        /// The detail grid; its columns are not stored as fields but resolved as locals inside
        /// InitializeAction.
        /// </summary>
        internal CarpaClient.Controls.FXGrid Grid;
        
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        
        internal Galbenia.Windows.Controls.ReportAction acReport;
        
        internal Galbenia.Windows.Controls.Button AuditBill;
        
        internal Galbenia.Windows.Controls.Button btnQueryBill;
        
        internal Galbenia.Windows.Controls.Button VaildataDraft;
        
        internal Galbenia.Windows.Controls.CloseButton btnClose;


        /// <summary>
        /// Runs during form initialization; the DebuggerNonUserCode attribute lets the debugger
        /// step over this method.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            // Each lookup passes the control's layout name; if GetControl yields null for a name,
            // the matching subscription below throws NullReferenceException.
            this.BillNumberId = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
            this.BillType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
            this.UserConfig = base.GetControl<Galbenia.Windows.Controls.HiddenField>("UserConfig");
            this.hdnGridReadOnly = base.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnGridReadOnly");
            this.BillState = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillState");
            this.Checke = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Checke");
            this.Checker = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Checker");
            this.btnDropDown = base.GetControl<Galbenia.Windows.Controls.XWMenuButton>("btnDropDown");
            this.pmDropDown = base.GetControl<Galbenia.Windows.Controls.PopupMenu>("pmDropDown");
            this.ShowHeadDetail = base.GetControl<Galbenia.Windows.Controls.MenuItem>("ShowHeadDetail");
            this.btnSendMessage = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnSendMessage");
            this.btnUpFile = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnUpFile");
            this.FlowPanelParent = base.GetControl<Galbenia.Windows.Controls.VPanel>("FlowPanelParent");
            this.FlowPanel = base.GetControl<Galbenia.Windows.Controls.FlowPanel>("FlowPanel");
            this.BillDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate");
            this.BillCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
            this.Subsite = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
            this.Employee = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            this.Department = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Department");
            this.StockIn = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("StockIn");
            this.StockOut = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("StockOut");
            this.Explain = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
            this.Comment = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
            this.entryCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("entryCode");
            this.pnlList = base.GetControl<Galbenia.Windows.Controls.VPanel>("pnlList");
            this.customPanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("customPanel");
            this.Grid = base.GetControl<CarpaClient.Controls.FXGrid>("Grid");
            // The nine grid columns are fetched into locals; after their handlers are attached the
            // form keeps no field for them, so other code cannot reach them through the form.
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn1 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn2 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn3 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
            Galbenia.Windows.Controls.TextColumn __卍Grid卍textColumn1 = base.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍Grid卍textColumn1");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn1 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn2 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn3 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            Galbenia.Windows.Controls.TextColumn __卍Grid卍textColumn2 = base.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍Grid卍textColumn2");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn4 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn4");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.acReport = base.GetControl<Galbenia.Windows.Controls.ReportAction>("acReport");
            this.AuditBill = base.GetControl<Galbenia.Windows.Controls.Button>("AuditBill");
            this.btnQueryBill = base.GetControl<Galbenia.Windows.Controls.Button>("btnQueryBill");
            this.VaildataDraft = base.GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
            this.btnClose = base.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
            // Every subscription below dereferences a field or local set above, so all lookups
            // must come first; the cast throws InvalidCastException if Action is not a
            // DeliveryApplyBillAction.
            DeliveryApplyBillAction act = ((DeliveryApplyBillAction)(this.Action));
            // Closing passes CancelEventArgs, so doFormClose can set Cancel to keep the form open.
            this.Change += new System.EventHandler(act.doFormChange);
            this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(act.doFormClose);
            this.ShowHeadDetail.Click += new System.EventHandler(act.doShowHeadDetail);
            this.btnSendMessage.Click += new System.EventHandler(act.doSendMessage);
            this.btnUpFile.Click += new System.EventHandler(act.DoUpFile);
            // Date, code, department and the grid's own Change all call doDataChange, so a change
            // in any of them reaches the same handler.
            this.BillDate.Change += new System.EventHandler(act.doDataChange);
            this.BillCode.Change += new System.EventHandler(act.doDataChange);
            this.Subsite.Change += new System.EventHandler(act.doStypeChange);
            this.Employee.Change += new System.EventHandler(act.doEtypeChange);
            this.Department.Change += new System.EventHandler(act.doDataChange);
            this.StockIn.Change += new System.EventHandler(act.doKtypeChange);
            this.StockOut.Change += new System.EventHandler(act.doKtypeChange);
            this.Explain.Change += new System.EventHandler(act.doExpDataChange);
            // Explain and Comment each have two entry points: Change on edit, and EnterPress when
            // Enter is pressed in the selector.
            this.Explain.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(act.doExpEnterPress);
            this.Comment.Change += new System.EventHandler(act.doComDataChange);
            this.Comment.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(act.doComEnterPress);
            this.entryCode.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(act.DoEntryCodeEnter);
            // New rows, cell rendering, edit start, row double-click and the two selection events
            // each go to a separate handler.
            this.Grid.NewRecord += new System.EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(act.doNewRecord);
            this.Grid.CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(act.doCellRendering);
            this.Grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(act.doGridCellBeginEdit);
            this.Grid.RowDoubleClick += new System.EventHandler(act.doDisplayRowSerial);
            this.Grid.SelectionBeforeChanged += new System.EventHandler(act.doSelectionBeforeChanged);
            this.Grid.Change += new System.EventHandler(act.doDataChange);
            this.Grid.SelectionChanged += new System.EventHandler(act.doLoadSerial);
            // The first two selector columns share doPtypeChange and the third uses doItemChange;
            // each Change passes ColumnChangeEventArgs to its handler.
            __卍Grid卍xWSelectorColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(act.doPtypeChange);
            __卍Grid卍xWSelectorColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(act.doPtypeChange);
            __卍Grid卍xWSelectorColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(act.doItemChange);
            // textColumn1 has no Change handler; only its DoubleClick is wired, to selectUnit.
            __卍Grid卍textColumn1.DoubleClick += new System.EventHandler(act.selectUnit);
            // Number columns 1 to 3 go to doMQtyChange, doMPriceChange and doTotalChange, while
            // textColumn2 and xWNumberColumn4 both feed doQtyChange.
            __卍Grid卍xWNumberColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(act.doMQtyChange);
            __卍Grid卍xWNumberColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(act.doMPriceChange);
            __卍Grid卍xWNumberColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(act.doTotalChange);
            __卍Grid卍textColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(act.doQtyChange);
            __卍Grid卍xWNumberColumn4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(act.doQtyChange);
            // The report action obtains its master data and detail list from the action through
            // these two callbacks.
            this.acReport.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(act.doGetReportMasterData);
            this.acReport.InitDetailList += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(act.doInitReportDetailList);
            // The three buttons' Click events each go to their own handler; btnPrint and btnClose
            // get none here.
            this.AuditBill.Click += new System.EventHandler(act.doAuditBill);
            this.btnQueryBill.Click += new System.EventHandler(act.doQueryBill);
            this.VaildataDraft.Click += new System.EventHandler(act.doVaildata);
        }
    }
}
