namespace CarpaClient.NewOA {
    
    
    /// <summary>
    /// BBS_SetupAdvancedForm
    /// </summary>
    public class BBS_SetupAdvancedForm : Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// CatalogTypeID
        /// </summary>
        internal Galbenia.Windows.Controls.SelectorEdit CatalogTypeID;
        
        /// <summary>
        /// ByPublisher
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox ByPublisher;
        
        /// <summary>
        /// ReceiverName
        /// </summary>
        internal Galbenia.Windows.Controls.SelectorEdit ReceiverName;
        
        /// <summary>
        /// Logic
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit Logic;
        
        /// <summary>
        /// ByContent
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox ByContent;
        
        /// <summary>
        /// ContentMEdit
        /// </summary>
        internal Galbenia.Windows.Controls.MemoEdit ContentMEdit;
        
        /// <summary>
        /// Notify
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox Notify;
        
        /// <summary>
        /// Grammar
        /// </summary>
        internal Galbenia.Windows.Controls.MemoEdit Grammar;
        
        /// <summary>
        /// btnOk
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnOk;
        
        /// <summary>
        /// Connects the advanced notice-board settings controls to BBS_SetupAdvancedAction. The two
        /// unnamed buttons are looked up between named controls, and each name must exist in the
        /// layout.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.CatalogTypeID = base.GetControl<Galbenia.Windows.Controls.SelectorEdit>("CatalogTypeID");
            this.ByPublisher = base.GetControl<Galbenia.Windows.Controls.CheckBox>("ByPublisher");
            this.ReceiverName = base.GetControl<Galbenia.Windows.Controls.SelectorEdit>("ReceiverName");
            Galbenia.Windows.Controls.Button button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.Logic = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Logic");
            this.ByContent = base.GetControl<Galbenia.Windows.Controls.CheckBox>("ByContent");
            this.ContentMEdit = base.GetControl<Galbenia.Windows.Controls.MemoEdit>("ContentMEdit");
            this.Notify = base.GetControl<Galbenia.Windows.Controls.CheckBox>("Notify");
            Galbenia.Windows.Controls.Button button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            this.Grammar = base.GetControl<Galbenia.Windows.Controls.MemoEdit>("Grammar");
            this.btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            // The cast throws InvalidCastException if Action has another type.
            BBS_SetupAdvancedAction action = ((BBS_SetupAdvancedAction)(this.Action));
            // The catalog selector's button goes to doBReceiverSelect, while the receiver
            // selector's button goes to doReceiverSelect. These are two different handlers.
            CatalogTypeID.ButtonClick += new global::System.EventHandler(action.doBReceiverSelect);
            ReceiverName.ButtonClick += new global::System.EventHandler(action.doReceiverSelect);
            // The first unnamed button calls dodelEmployee.
            button1.Click += new global::System.EventHandler(action.dodelEmployee);
            // Only ByContent has a Change handler. ByPublisher and Notify are read by the action
            // but raise nothing here.
            ByContent.Change += new global::System.EventHandler(action.doChange);
            // The second unnamed button calls doclkNotify.
            button2.Click += new global::System.EventHandler(action.doclkNotify);
            btnOk.Click += new global::System.EventHandler(action.doOk);
        }
    }
}
