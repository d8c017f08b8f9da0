namespace CarpaClient.Account {
    
    
    /// <summary>
    /// InnerArQueryListForm
    /// </summary>
    public class InnerArQueryListForm : Galbenia.Windows.Controls.Form {
        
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
        /// Connects the receivable list controls to InnerArQueryListAction. This mirrors the
        /// history list form and adds a third button for history.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.repLabel = base.GetControl<Galbenia.Windows.Controls.TextLabel>("repLabel");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.btnPre = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            this.btnNext = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            Galbenia.Windows.Controls.Button button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button button3 = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            // The cast throws InvalidCastException if Action has another type.
            InnerArQueryListAction action = ((InnerArQueryListAction)(this.Action));
            // doShowDetail is reached both from a non-next-layer row double-click and from the
            // second button.
            grid.NonNextLayerDoubleClick += new global::System.EventHandler(action.doShowDetail);
            grid.RowMouseEnter += new global::System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            button1.Click += new global::System.EventHandler(action.doInput);
            button2.Click += new global::System.EventHandler(action.doShowDetail);
            // The third button opens the history view through doShowHistory.
            button3.Click += new global::System.EventHandler(action.doShowHistory);
        }
    }
}
