namespace CarpaClient.Account {
    
    
    /// <summary>
    /// InnerArQueryDetailForm
    /// </summary>
    public class InnerArQueryDetailForm : Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// startdate
        /// </summary>
        internal Galbenia.Windows.Controls.Label startdate;
        
        /// <summary>
        /// enddate
        /// </summary>
        internal Galbenia.Windows.Controls.Label enddate;
        
        /// <summary>
        /// stype
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel stype;
        
        /// <summary>
        /// dfstype
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel dfstype;
        
        /// <summary>
        /// pretext
        /// </summary>
        internal Galbenia.Windows.Controls.Label pretext;
        
        /// <summary>
        /// pretotal
        /// </summary>
        internal Galbenia.Windows.Controls.Label pretotal;
        
        /// <summary>
        /// grid
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        /// <summary>
        /// btnHiddenZero
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnHiddenZero;
        
        /// <summary>
        /// btnShowZero
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnShowZero;
        
        /// <summary>
        /// Looks up the receivable detail controls and connects them to InnerArQueryDetailAction.
        /// The Loading handler is attached here, so it fires only for loads that happen after this
        /// method has run.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.startdate = base.GetControl<Galbenia.Windows.Controls.Label>("startdate");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.Label>("enddate");
            this.stype = base.GetControl<Galbenia.Windows.Controls.TextLabel>("stype");
            this.dfstype = base.GetControl<Galbenia.Windows.Controls.TextLabel>("dfstype");
            this.pretext = base.GetControl<Galbenia.Windows.Controls.Label>("pretext");
            this.pretotal = base.GetControl<Galbenia.Windows.Controls.Label>("pretotal");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnHiddenZero = base.GetControl<Galbenia.Windows.Controls.Button>("btnHiddenZero");
            this.btnShowZero = base.GetControl<Galbenia.Windows.Controls.Button>("btnShowZero");
            Galbenia.Windows.Controls.Button button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // The cast throws InvalidCastException if Action has another type.
            InnerArQueryDetailAction action = ((InnerArQueryDetailAction)(this.Action));
            // doFormLoading runs on the form's Loading event, before the user can act on the grid
            // or buttons.
            this.Loading += new global::System.EventHandler(action.doFormLoading);
            // Row double-click and the unnamed button both open the bill through doShowBill. Here
            // the plain RowDoubleClick is used, not NonNextLayerDoubleClick, so every row
            // double-click reaches the handler.
            grid.RowDoubleClick += new global::System.EventHandler(action.doShowBill);
            grid.RowMouseEnter += new global::System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            // RowRendering runs as rows are drawn, so doRowRendering should stay cheap. It is
            // called once per rendered row.
            grid.RowRendering += new global::System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRowRendering);
            // The two buttons form a pair: one hides rows with zero quantity and the other shows
            // them again. Each calls its own handler.
            btnHiddenZero.Click += new global::System.EventHandler(action.doHiddenZeroQty);
            btnShowZero.Click += new global::System.EventHandler(action.doShowZeroQty);
            button1.Click += new global::System.EventHandler(action.doShowBill);
        }
    }
}
