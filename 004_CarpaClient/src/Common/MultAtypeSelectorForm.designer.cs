namespace CarpaClient.Common {
    
    
    public partial class MultAtypeSelectorForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.TextEdit filter;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.filter = this.GetControl<Galbenia.Windows.Controls.TextEdit>("filter");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.MultiSelectColumn __卍grid卍multiSelectColumn1 = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            CarpaClient.Common.MultAtypeSelectorAction act = ((CarpaClient.Common.MultAtypeSelectorAction)(this.Action));
            this.filter.EnterPress+= new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(act.doFilter);
            __button1.Click+= new System.EventHandler(act.doFilter);
            this.grid.RowEnterPress+= new System.EventHandler<System.ComponentModel.CancelEventArgs>(act.doRowEnterPress);
            this.grid.RowDoubleClick+= new System.EventHandler(act.doRowDoubleClick);
            __卍grid卍multiSelectColumn1.Change+= new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(act.doCheckSelect);
            __button2.Click+= new System.EventHandler(act.doBtnOkClick);
        }
    }
}
