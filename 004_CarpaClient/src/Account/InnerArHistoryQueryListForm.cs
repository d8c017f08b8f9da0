namespace CarpaClient.Account {
    
    
    /// <summary>
    /// InnerArHistoryQueryListForm
    /// </summary>
    public class InnerArHistoryQueryListForm : Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// enddate
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel enddate;
        
        /// <summary>
        /// repLabel
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel repLabel;
        
        /// <summary>
        /// grid
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        /// <summary>
        /// btnPre
        /// </summary>
        internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
        
        /// <summary>
        /// btnNext
        /// </summary>
        internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;
        
        /// <summary>
        /// Looks up this screen's controls by name and connects their events to the handlers of
        /// InnerArHistoryQueryListAction. Each name must match a control in the screen layout
        /// exactly. Running this method twice would subscribe every handler twice, because += adds
        /// a delegate each time.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.enddate = base.GetControl<Galbenia.Windows.Controls.TextLabel>("enddate");
            this.repLabel = base.GetControl<Galbenia.Windows.Controls.TextLabel>("repLabel");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // This button has no field of its own, so it is reached only through this local. Its
            // click is connected further down.
            Galbenia.Windows.Controls.Button button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.btnPre = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            this.btnNext = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            Galbenia.Windows.Controls.Button button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            // The cast throws InvalidCastException if the form's Action is not an
            // InnerArHistoryQueryListAction. Every subscription below depends on it.
            InnerArHistoryQueryListAction action = ((InnerArHistoryQueryListAction)(this.Action));
            // A double-click on a row goes to the same doShowDetail as the second button, so both
            // paths must stay in step. Only the non-next-layer double-click is connected, which
            // leaves drilling into the next layer to the grid and the prev/next layer buttons.
            grid.NonNextLayerDoubleClick += new global::System.EventHandler(action.doShowDetail);
            grid.RowMouseEnter += new global::System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            button1.Click += new global::System.EventHandler(action.doInput);
            // This is the same handler as the grid double-click above, so a change to doShowDetail
            // affects both.
            button2.Click += new global::System.EventHandler(action.doShowDetail);
        }
    }
}
