namespace CarpaClient.Stock {
    using Galbenia.Windows.Controls;
    using System;

    public partial class QueryOutStockProgressForm: Form {
        
        internal Galbenia.Windows.Controls.Label startdate;
        
        internal Galbenia.Windows.Controls.Label enddate;
        
        internal Galbenia.Windows.Controls.XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.startdate = this.GetControl<Galbenia.Windows.Controls.Label>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.Label>("enddate");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            QueryOutStockProgressAction action = ((QueryOutStockProgressAction)(this.Action));
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            __button1.Click += new System.EventHandler(action.doQueryClick);
        }
    }
}
