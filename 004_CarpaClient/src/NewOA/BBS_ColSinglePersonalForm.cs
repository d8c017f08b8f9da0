namespace CarpaClient.NewOA {
    
    
    /// <summary>
    /// BBS_ColSinglePersonalForm
    /// </summary>
    public class BBS_ColSinglePersonalForm : Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// grid
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        /// <summary>
        /// btnbatchSendEmail
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnbatchSendEmail;
        
        /// <summary>
        /// btnPower
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnPower;
        
        /// <summary>
        /// btnEmail
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnEmail;
        
        /// <summary>
        /// btnSearchEm
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnSearchEm;
        
        /// <summary>
        /// btnSearchDe
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnSearchDe;
        
        /// <summary>
        /// Connects the personal column grid and its buttons to BBS_ColSinglePersonalAction.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnbatchSendEmail = base.GetControl<Galbenia.Windows.Controls.Button>("btnbatchSendEmail");
            this.btnPower = base.GetControl<Galbenia.Windows.Controls.Button>("btnPower");
            this.btnEmail = base.GetControl<Galbenia.Windows.Controls.Button>("btnEmail");
            this.btnSearchEm = base.GetControl<Galbenia.Windows.Controls.Button>("btnSearchEm");
            this.btnSearchDe = base.GetControl<Galbenia.Windows.Controls.Button>("btnSearchDe");
            // The cast throws InvalidCastException if Action has another type.
            BBS_ColSinglePersonalAction action = ((BBS_ColSinglePersonalAction)(this.Action));
            // A row double-click and btnPower both call doPower.
            grid.RowDoubleClick += new global::System.EventHandler(action.doPower);
            // The handler here is DoRowMouseEnter, with a capital D, unlike the other screens'
            // doRowMouseEnter. The name must match the action's method exactly.
            grid.RowMouseEnter += new global::System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.DoRowMouseEnter);
            btnbatchSendEmail.Click += new global::System.EventHandler(action.dobatchSendEmail);
            btnPower.Click += new global::System.EventHandler(action.doPower);
            btnEmail.Click += new global::System.EventHandler(action.doEmail);
            btnSearchEm.Click += new global::System.EventHandler(action.doSearchEm);
            btnSearchDe.Click += new global::System.EventHandler(action.doSearchDe);
        }
    }
}
