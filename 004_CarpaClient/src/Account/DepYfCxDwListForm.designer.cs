namespace CarpaClient.Account {
    
    
    public partial class DepYfCxDwListForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.HiddenField strHint;
        
        internal Galbenia.Windows.Controls.Label hint;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
        
        internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.strHint = this.GetControl<Galbenia.Windows.Controls.HiddenField>("strHint");
            this.hint = this.GetControl<Galbenia.Windows.Controls.Label>("hint");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPre = this.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            this.btnNext = this.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button __button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Galbenia.Windows.Controls.Button __button4 = this.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            CarpaClient.Account.DepYfCxDwListAction act = ((CarpaClient.Account.DepYfCxDwListAction)(this.Action));
            this.grid.RowMouseEnter+= new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(act.doRowMouseEnter);
            this.grid.NonNextLayerDoubleClick+= new System.EventHandler(act.doShowDetail);
            __button1.Click+= new System.EventHandler(act.doFilter);
            __button2.Click+= new System.EventHandler(act.doShowDetail);
            __button3.Click+= new System.EventHandler(act.doHistory);
            __button4.Click+= new System.EventHandler(act.doShowLine);
        }
    }
}
