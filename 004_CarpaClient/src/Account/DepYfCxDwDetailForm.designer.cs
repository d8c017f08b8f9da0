namespace CarpaClient.Account {
    
    
    public partial class DepYfCxDwDetailForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.Button btnHiddenZero;
        
        internal Galbenia.Windows.Controls.Button btnShowZero;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnHiddenZero = this.GetControl<Galbenia.Windows.Controls.Button>("btnHiddenZero");
            this.btnShowZero = this.GetControl<Galbenia.Windows.Controls.Button>("btnShowZero");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            CarpaClient.Account.DepYfCxDwDetailAction act = ((CarpaClient.Account.DepYfCxDwDetailAction)(this.Action));
            this.grid.RowDoubleClick+= new System.EventHandler(act.doShowBill);
            this.grid.RowMouseEnter+= new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(act.doRowMouseEnter);
            this.grid.RowRendering+= new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(act.doRowRendering);
            this.btnHiddenZero.Click+= new System.EventHandler(act.doHiddenZeroQty);
            this.btnShowZero.Click+= new System.EventHandler(act.doShowZeroQty);
            __button1.Click+= new System.EventHandler(act.doShowBill);
            __button2.Click+= new System.EventHandler(act.doSort);
        }
    }
}
