/*
 * Binds the many controls of a money bill form to typed fields and hands their events to one
 * MoneyBillAction. The controls include head fields, three grids, payment number editors, menu
 * buttons and print objects. InitializeAction first looks up every control by name, then casts
 * Action and subscribes handlers for form events, head-field changes, grid editing and rendering,
 * save, print and message buttons, and the print object's master-data request. Several handlers
 * are shared: btnPreBill and btnNexBill, btnSaveDraft and btnSaveStore, and Grid and Grid2. Any
 * difference in behaviour between paired controls can only come from the sender or event arguments
 * the handler receives.
 */
namespace CarpaClient.vch {
    using System;
    using Carpa.Silverlight;
    using Galbenia.Windows.Controls;
    
    
    public class MoneyBillForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.Label BillTitle;
        
        internal Galbenia.Windows.Controls.Label labBillState;
        
        /// <summary>
        /// Neither VchCode nor IsNewNumber has an event attached, and this form never reads or
        /// writes them.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField VchCode;
        
        internal Galbenia.Windows.Controls.HiddenField IsNewNumber;
        
        internal Galbenia.Windows.Controls.Button btnShowBaseInfo;
        
        internal Galbenia.Windows.Controls.Button btnPreBill;
        
        /// <summary>
        /// btnNexBill and btnPreBill both call OnLoadBillFromBtn. That handler gets the clicked
        /// button as sender, which is the only thing telling the two apart.
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnNexBill;
        
        internal Galbenia.Windows.Controls.VPanel vpHead;
        
        internal Galbenia.Windows.Controls.VPanel vpHead1;
        
        internal Galbenia.Windows.Controls.HPanel hpHead1;
        
        internal Galbenia.Windows.Controls.DateEdit BillDate;
        
        /// <summary>
        /// Number is wired through its ButtonClick to OnGetVchNumber, not through a text change.
        /// Typing in it calls no handler from this form.
        /// </summary>
        internal Galbenia.Windows.Controls.ButtonEdit Number;
        
        internal Galbenia.Windows.Controls.DropDownEdit PHID;
        
        internal Galbenia.Windows.Controls.VPanel vpHead2;
        
        internal Galbenia.Windows.Controls.HPanel hpHead2;
        
        /// <summary>
        /// BCtype, Etype and Btype each have their own Change handler. Dtype shares OnDataChange
        /// with Summary and Comment. outBtype and inBtype get no handler at all.
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit BCtype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Etype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Dtype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Btype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit outBtype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit inBtype;
        
        internal Galbenia.Windows.Controls.VPanel vpHead3;
        
        internal Galbenia.Windows.Controls.HPanel hpHead3;
        
        internal Galbenia.Windows.Controls.TextEdit Summary;
        
        internal Galbenia.Windows.Controls.TextEdit Comment;
        
        internal Galbenia.Windows.Controls.PageControl pgBody;
        
        internal Galbenia.Windows.Controls.TabPage tabpage1;
        
        /// <summary>
        /// Grid and Grid2 share the same three handlers, while GridEx on the second tab page has
        /// none subscribed here.
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid Grid;
        
        internal Galbenia.Windows.Controls.TabPage tabpage2;
        
        internal Galbenia.Windows.Controls.XWGrid GridEx;
        
        internal Galbenia.Windows.Controls.XWGrid Grid2;
        
        internal Galbenia.Windows.Controls.HPanel hpMenu0;
        
        /// <summary>
        /// These three total labels are bound, but this form sets no text on them and attaches no
        /// event.
        /// </summary>
        internal Galbenia.Windows.Controls.Label YSYFTotal;
        
        internal Galbenia.Windows.Controls.Label BYSYFTotal;
        
        internal Galbenia.Windows.Controls.Label LJYSYFTotal;
        
        internal Galbenia.Windows.Controls.HPanel hpMenu1;
        
        /// <summary>
        /// None of Preferential, Cash, Bank, BankTotal or Ticket has a Change handler here, so
        /// editing them triggers only whatever the form-level Change event does.
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit Preferential;
        
        internal Galbenia.Windows.Controls.NumberEdit Cash;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Bank;
        
        internal Galbenia.Windows.Controls.NumberEdit BankTotal;
        
        internal Galbenia.Windows.Controls.NumberEdit Ticket;
        
        internal Galbenia.Windows.Controls.HPanel hpMenu2;
        
        internal Galbenia.Windows.Controls.HPanel hpMenu20;
        
        internal Galbenia.Windows.Controls.HPanel hpMenu21;
        
        /// <summary>
        /// btnSaveDraft and btnSaveStore both call OnBillSave, so the sender is the only thing that
        /// tells a draft save from a store save.
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnSaveDraft;
        
        internal Galbenia.Windows.Controls.HPanel hpMenu22;
        
        internal Galbenia.Windows.Controls.Button btnSaveStore;
        
        internal Galbenia.Windows.Controls.HPanel hpMenu29;
        
        internal Galbenia.Windows.Controls.Button btnAccountSubject;
        
        internal Galbenia.Windows.Controls.Button btnSendMessage;
        
        internal Galbenia.Windows.Controls.Button btnPrint;
        
        /// <summary>
        /// btnPrintHidden is bound but gets no handler in this form; the visible btnPrint is the
        /// one wired to OnPrintClick.
        /// </summary>
        internal Galbenia.Windows.Controls.XWPrintButton btnPrintHidden;
        
        /// <summary>
        /// PrintObject is a ReportAction rather than a visual control. Its GetMasterData event is
        /// subscribed below to supply report data.
        /// </summary>
        internal Galbenia.Windows.Controls.ReportAction PrintObject;
        
        /// <summary>
        /// btnClose has no handler of its own. Closing the form reaches the action through the
        /// form's Closing event instead.
        /// </summary>
        internal Galbenia.Windows.Controls.CloseButton btnClose;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.BillTitle = base.GetControl<Galbenia.Windows.Controls.Label>("BillTitle");
            this.labBillState = base.GetControl<Galbenia.Windows.Controls.Label>("labBillState");
            this.VchCode = base.GetControl<Galbenia.Windows.Controls.HiddenField>("VchCode");
            this.IsNewNumber = base.GetControl<Galbenia.Windows.Controls.HiddenField>("IsNewNumber");
            this.btnShowBaseInfo = base.GetControl<Galbenia.Windows.Controls.Button>("btnShowBaseInfo");
            this.btnPreBill = base.GetControl<Galbenia.Windows.Controls.Button>("btnPreBill");
            this.btnNexBill = base.GetControl<Galbenia.Windows.Controls.Button>("btnNexBill");
            this.vpHead = base.GetControl<Galbenia.Windows.Controls.VPanel>("vpHead");
            this.vpHead1 = base.GetControl<Galbenia.Windows.Controls.VPanel>("vpHead1");
            this.hpHead1 = base.GetControl<Galbenia.Windows.Controls.HPanel>("hpHead1");
            this.BillDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate");
            this.Number = base.GetControl<Galbenia.Windows.Controls.ButtonEdit>("Number");
            this.PHID = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("PHID");
            this.vpHead2 = base.GetControl<Galbenia.Windows.Controls.VPanel>("vpHead2");
            this.hpHead2 = base.GetControl<Galbenia.Windows.Controls.HPanel>("hpHead2");
            this.BCtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("BCtype");
            this.Etype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Etype");
            this.Dtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Dtype");
            this.Btype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Btype");
            this.outBtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("outBtype");
            this.inBtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("inBtype");
            this.vpHead3 = base.GetControl<Galbenia.Windows.Controls.VPanel>("vpHead3");
            this.hpHead3 = base.GetControl<Galbenia.Windows.Controls.HPanel>("hpHead3");
            this.Summary = base.GetControl<Galbenia.Windows.Controls.TextEdit>("Summary");
            this.Comment = base.GetControl<Galbenia.Windows.Controls.TextEdit>("Comment");
            this.pgBody = base.GetControl<Galbenia.Windows.Controls.PageControl>("pgBody");
            this.tabpage1 = base.GetControl<Galbenia.Windows.Controls.TabPage>("tabpage1");
            this.Grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid");
            this.tabpage2 = base.GetControl<Galbenia.Windows.Controls.TabPage>("tabpage2");
            this.GridEx = base.GetControl<Galbenia.Windows.Controls.XWGrid>("GridEx");
            this.Grid2 = base.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid2");
            this.hpMenu0 = base.GetControl<Galbenia.Windows.Controls.HPanel>("hpMenu0");
            this.YSYFTotal = base.GetControl<Galbenia.Windows.Controls.Label>("YSYFTotal");
            this.BYSYFTotal = base.GetControl<Galbenia.Windows.Controls.Label>("BYSYFTotal");
            this.LJYSYFTotal = base.GetControl<Galbenia.Windows.Controls.Label>("LJYSYFTotal");
            this.hpMenu1 = base.GetControl<Galbenia.Windows.Controls.HPanel>("hpMenu1");
            this.Preferential = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("Preferential");
            this.Cash = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("Cash");
            this.Bank = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Bank");
            this.BankTotal = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("BankTotal");
            this.Ticket = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("Ticket");
            this.hpMenu2 = base.GetControl<Galbenia.Windows.Controls.HPanel>("hpMenu2");
            this.hpMenu20 = base.GetControl<Galbenia.Windows.Controls.HPanel>("hpMenu20");
            this.hpMenu21 = base.GetControl<Galbenia.Windows.Controls.HPanel>("hpMenu21");
            this.btnSaveDraft = base.GetControl<Galbenia.Windows.Controls.Button>("btnSaveDraft");
            this.hpMenu22 = base.GetControl<Galbenia.Windows.Controls.HPanel>("hpMenu22");
            this.btnSaveStore = base.GetControl<Galbenia.Windows.Controls.Button>("btnSaveStore");
            this.hpMenu29 = base.GetControl<Galbenia.Windows.Controls.HPanel>("hpMenu29");
            this.btnAccountSubject = base.GetControl<Galbenia.Windows.Controls.Button>("btnAccountSubject");
            this.btnSendMessage = base.GetControl<Galbenia.Windows.Controls.Button>("btnSendMessage");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.Button>("btnPrint");
            this.btnPrintHidden = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrintHidden");
            this.PrintObject = base.GetControl<Galbenia.Windows.Controls.ReportAction>("PrintObject");
            this.btnClose = base.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
            // The cast throws InvalidCastException if Action is not a MoneyBillAction.
            MoneyBillAction act = ((MoneyBillAction)(this.Action));
            this.Loaded += new System.EventHandler(act.OnFormLoaded);
            // The form-level Change handler is attached in addition to the per-field OnDataChange
            // subscriptions on Dtype, Summary and Comment. Both may run for the same edit if the
            // form raises Change for field edits.
            this.Change += new System.EventHandler(act.OnFormChange);
            // The EventHandler with CancelEventArgs gives OnFormClose a Cancel flag, the standard
            // way for a closing handler to ask that the close not go ahead.
            this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(act.OnFormClose);
            this.btnShowBaseInfo.Click += new System.EventHandler(act.OnShowBaseInfo);
            this.btnPreBill.Click += new System.EventHandler(act.OnLoadBillFromBtn);
            this.btnNexBill.Click += new System.EventHandler(act.OnLoadBillFromBtn);
            this.Number.ButtonClick += new System.EventHandler(act.OnGetVchNumber);
            this.BCtype.Change += new System.EventHandler(act.OnBCtypeChange);
            this.Etype.Change += new System.EventHandler(act.OnEtypeChange);
            this.Dtype.Change += new System.EventHandler(act.OnDataChange);
            this.Btype.Change += new System.EventHandler(act.OnBtypeChange);
            this.Summary.Change += new System.EventHandler(act.OnDataChange);
            this.Comment.Change += new System.EventHandler(act.OnDataChange);
            // CellBeginEdit and CellRendering use generic handlers with grid-specific argument
            // types, so those action methods must match these exact signatures.
            this.Grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(act.OnGridCellBeginEdit);
            this.Grid.CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(act.OnCellRendering);
            // SelectionBeforeChanged is wired for both Grid and Grid2 to the same handler.
            this.Grid.SelectionBeforeChanged += new System.EventHandler(act.OnGridSelectionBeforeChanged);
            this.Grid2.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(act.OnGridCellBeginEdit);
            this.Grid2.CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(act.OnCellRendering);
            this.Grid2.SelectionBeforeChanged += new System.EventHandler(act.OnGridSelectionBeforeChanged);
            this.btnSaveDraft.Click += new System.EventHandler(act.OnBillSave);
            this.btnSaveStore.Click += new System.EventHandler(act.OnBillSave);
            this.btnAccountSubject.Click += new System.EventHandler(act.OnAccountSubject);
            this.btnSendMessage.Click += new System.EventHandler(act.OnSendMessage);
            this.btnPrint.Click += new System.EventHandler(act.OnPrintClick);
            // GetMasterData passes ReportGetMasterDataEventArgs, so doGetReportMasterData must
            // take that argument type.
            this.PrintObject.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(act.doGetReportMasterData);
        }
    }
}
