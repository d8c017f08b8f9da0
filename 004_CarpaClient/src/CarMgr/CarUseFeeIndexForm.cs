/*
 * Binds the controls of a bill-style entry form to fields and sends their events to a
 * CarUseFeeIndexAction. InitializeAction looks up, by name, ten hidden fields, header editors, a
 * grid with a selector column and a row-delete column, menu items and draft buttons. It then casts
 * the form's Action and subscribes handlers. Several edit sources share doDataChange: BillDate,
 * BillCode, Department, the grid and the grid's selector column. Employee, Subsite, Explain,
 * Comment and the plate selector get handlers of their own. Closing is sent to doFormClose with
 * CancelEventArgs, so the action can cancel the close.
 */
#pragma warning disable 1591

namespace CarpaClient.CarMgr {
    
    /// <summary>
    /// 概算运杂费指标
    /// </summary>
    public class CarUseFeeIndexForm : Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// BillType。
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField BillType;
        
        /// <summary>
        /// DefaultQty。
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField DefaultQty;
        
        /// <summary>
        /// BillNumberId。
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField BillNumberId;
        
        /// <summary>
        /// CheckIndex。
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField CheckIndex;
        
        /// <summary>
        /// hdnGridReadOnly。
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField hdnGridReadOnly;
        
        /// <summary>
        /// hdnMngSerial。
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField hdnMngSerial;
        
        /// <summary>
        /// Costing。
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField Costing;
        
        /// <summary>
        /// PrintOrder。
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField PrintOrder;
        
        /// <summary>
        /// PrintDraft。
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField PrintDraft;
        
        /// <summary>
        /// UserConfig。
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField UserConfig;
        
        /// <summary>
        /// Checke。
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel Checke;
        
        /// <summary>
        /// BillAssistant。
        /// </summary>
        internal Galbenia.Windows.Controls.XWMenuButton BillAssistant;
        
        /// <summary>
        /// pmDropDown。
        /// </summary>
        internal Galbenia.Windows.Controls.PopupMenu pmDropDown;
        
        /// <summary>
        /// ShowHeadDetail。
        /// </summary>
        internal Galbenia.Windows.Controls.MenuItem ShowHeadDetail;
        
        /// <summary>
        /// btnUpFile。
        /// </summary>
        internal Galbenia.Windows.Controls.MenuItem btnUpFile;
        
        /// <summary>
        /// btnPrintRecord。
        /// </summary>
        internal Galbenia.Windows.Controls.MenuItem btnPrintRecord;
        
        /// <summary>
        /// btnAddPrintCount。
        /// </summary>
        internal Galbenia.Windows.Controls.MenuItem btnAddPrintCount;
        
        /// <summary>
        /// btnSendMessage。
        /// </summary>
        internal Galbenia.Windows.Controls.MenuItem btnSendMessage;
        
        /// <summary>
        /// BillDate。
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit BillDate;
        
        /// <summary>
        /// BillCode。
        /// </summary>
        internal Galbenia.Windows.Controls.TextEdit BillCode;
        
        /// <summary>
        /// Employee。
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
        
        /// <summary>
        /// Subsite。
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;
        
        /// <summary>
        /// Department。
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Department;
        
        /// <summary>
        /// edPlatenumber。
        /// </summary>
        internal Galbenia.Windows.Controls.SelectorEdit edPlatenumber;
        
        /// <summary>
        /// Explain。
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Explain;
        
        /// <summary>
        /// Comment。
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Comment;
        
        /// <summary>
        /// Grid。
        /// </summary>
        internal CarpaClient.Controls.FXGrid Grid;
        
        /// <summary>
        /// btnPrint。
        /// </summary>
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        
        /// <summary>
        /// acReport。
        /// </summary>
        internal Galbenia.Windows.Controls.ReportAction acReport;
        
        /// <summary>
        /// LoadDraft。
        /// </summary>
        internal Galbenia.Windows.Controls.Button LoadDraft;
        
        /// <summary>
        /// VaildataDraft。
        /// </summary>
        internal Galbenia.Windows.Controls.Button VaildataDraft;
        
        /// <summary>
        /// btnClose。
        /// </summary>
        internal Galbenia.Windows.Controls.CloseButton btnClose;
        
        /// <summary>
        /// Overrides the base hook that attaches behaviour, and the attribute makes debuggers step
        /// over it by default. Each string passed to GetControl is the control's lookup key, so
        /// renaming a control means changing its string here. All lookups finish before the first
        /// subscription because each += dereferences a control fetched above.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            // The ten hidden fields get no event wiring in this method. They are held in internal
            // fields so that code in the same assembly can read or set them.
            BillType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
            DefaultQty = base.GetControl<Galbenia.Windows.Controls.HiddenField>("DefaultQty");
            BillNumberId = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
            CheckIndex = base.GetControl<Galbenia.Windows.Controls.HiddenField>("CheckIndex");
            hdnGridReadOnly = base.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnGridReadOnly");
            hdnMngSerial = base.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnMngSerial");
            Costing = base.GetControl<Galbenia.Windows.Controls.HiddenField>("Costing");
            PrintOrder = base.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintOrder");
            PrintDraft = base.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintDraft");
            UserConfig = base.GetControl<Galbenia.Windows.Controls.HiddenField>("UserConfig");
            // Checke, BillAssistant and pmDropDown are likewise stored in fields without any
            // handler attached here.
            Checke = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Checke");
            BillAssistant = base.GetControl<Galbenia.Windows.Controls.XWMenuButton>("BillAssistant");
            pmDropDown = base.GetControl<Galbenia.Windows.Controls.PopupMenu>("pmDropDown");
            // Each of the four menu items gets its own Click handler further down, wired on the
            // item itself and not through pmDropDown.
            ShowHeadDetail = base.GetControl<Galbenia.Windows.Controls.MenuItem>("ShowHeadDetail");
            btnUpFile = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnUpFile");
            btnPrintRecord = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnPrintRecord");
            btnAddPrintCount = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnAddPrintCount");
            btnSendMessage = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnSendMessage");
            BillDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate");
            BillCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
            Employee = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            Subsite = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
            Department = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Department");
            edPlatenumber = base.GetControl<Galbenia.Windows.Controls.SelectorEdit>("edPlatenumber");
            Explain = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
            Comment = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
            // Grid is bound before its columns are fetched. Both columns are kept as locals
            // because only their events are needed.
            Grid = base.GetControl<CarpaClient.Controls.FXGrid>("Grid");
            // The selector column is looked up by its own name string, not reached through the
            // Grid field.
            Galbenia.Windows.Controls.SelectorColumn eFxSelectorFxColumn1 = base.GetControl<Galbenia.Windows.Controls.SelectorColumn>("__卍Grid卍selectorColumn1");
            Galbenia.Windows.Controls.RowDeleteColumn eFxRowDeleteFxColumn1 = base.GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍Grid卍rowDeleteColumn1");
            // btnPrint, acReport and btnClose are fetched but get no handler in this method.
            btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            acReport = base.GetControl<Galbenia.Windows.Controls.ReportAction>("acReport");
            LoadDraft = base.GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
            VaildataDraft = base.GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
            btnClose = base.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
            // The cast requires the form's Action to be a CarUseFeeIndexAction. Any other type
            // throws InvalidCastException before any handler is attached.
            CarpaClient.CarMgr.CarUseFeeIndexAction eAction = ((CarpaClient.CarMgr.CarUseFeeIndexAction)(this.Action));
            // The form-level Change goes to doFormChange, which is a different handler from the
            // doDataChange used by the individual editors below.
            this.Change += new System.EventHandler(eAction.doFormChange);
            // Closing passes CancelEventArgs, so doFormClose can set Cancel to keep the form open.
            this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(eAction.doFormClose);
            this.ShowHeadDetail.Click += new System.EventHandler(eAction.doShowHeadDetail);
            this.btnUpFile.Click += new System.EventHandler(eAction.DoUpFile);
            this.btnPrintRecord.Click += new System.EventHandler(eAction.dobtnPrintRecord);
            this.btnAddPrintCount.Click += new System.EventHandler(eAction.doAddPrintCount);
            this.btnSendMessage.Click += new System.EventHandler(eAction.doSendMessage);
            // BillDate, BillCode and Department share doDataChange, so that handler sees which one
            // fired only through its sender.
            this.BillDate.Change += new System.EventHandler(eAction.doDataChange);
            this.BillCode.Change += new System.EventHandler(eAction.doDataChange);
            // Employee and Subsite have dedicated handlers and are not subscribed to doDataChange
            // here.
            this.Employee.Change += new System.EventHandler(eAction.doEtypeChange);
            this.Subsite.Change += new System.EventHandler(eAction.doStypeChange);
            this.Department.Change += new System.EventHandler(eAction.doDataChange);
            // The plate selector has three entry paths, each on its own handler: a button click, a
            // pick from the selector, and Enter in the text.
            this.edPlatenumber.ButtonClick += new System.EventHandler(eAction.doSelect);
            this.edPlatenumber.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(eAction.doSelectorSelected);
            this.edPlatenumber.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(eAction.doSearch);
            // Explain and Comment each pair a Change handler taking plain EventArgs with an
            // EnterPress handler taking EnterPressEventArgs.
            this.Explain.Change += new System.EventHandler(eAction.doExpDataChange);
            this.Explain.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(eAction.doExpEnterPress);
            this.Comment.Change += new System.EventHandler(eAction.doComDataChange);
            this.Comment.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(eAction.doComEnterPress);
            // NewRecord and CellBeginEdit use typed event args, while Grid.Change joins the shared
            // doDataChange.
            this.Grid.NewRecord += new System.EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(eAction.doNewRecord);
            this.Grid.Change += new System.EventHandler(eAction.doDataChange);
            this.Grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(eAction.doGridBeginEdit);
            // The fee selector column follows the same pattern as the plate selector: a button
            // click, Enter and a selection each have a handler, and a Change event is added.
            eFxSelectorFxColumn1.ButtonClick += new System.EventHandler<Galbenia.Windows.Controls.SelectorButtonClickEventArgs>(eAction.dofeeSelect);
            eFxSelectorFxColumn1.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.SelectorEnterPressEventArgs>(eAction.dofeeSearch);
            // doDataChange is bound here to EventHandler<ColumnChangeEventArgs> and above to plain
            // EventHandler. Its declaration must therefore convert to both delegate types, through
            // an overload or an (object, EventArgs) parameter list.
            eFxSelectorFxColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(eAction.doDataChange);
            eFxSelectorFxColumn1.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(eAction.doFeeTypeSelectorSelected);
            // Row deletion in the grid goes to dodelectrow, which receives
            // RowDeleteColumnClickEventArgs.
            eFxRowDeleteFxColumn1.Click += new System.EventHandler<Galbenia.Windows.Controls.RowDeleteColumnClickEventArgs>(eAction.dodelectrow);
            // The two draft buttons are the last controls wired, and both use plain Click
            // handlers.
            this.LoadDraft.Click += new System.EventHandler(eAction.doLoadDraft);
            this.VaildataDraft.Click += new System.EventHandler(eAction.doVaildata);
        }
    }
}
#pragma warning restore 1591
