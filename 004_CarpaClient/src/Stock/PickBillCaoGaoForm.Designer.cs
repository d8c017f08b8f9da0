namespace CarpaClient.Stock {
    using Galbenia.Windows.Controls;
    using System;

    public partial class PickBillCaoGaoForm: Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.CheckBox selall;
        
        internal CarpaClient.Controls.RFGrid grid;
        
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        
        internal Galbenia.Windows.Controls.Button btnRedBack;
        
        internal Galbenia.Windows.Controls.Button btnBatchDelete;
        
        internal Galbenia.Windows.Controls.Button btnBatchPass;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.selall = this.GetControl<Galbenia.Windows.Controls.CheckBox>("selall");
            this.grid = this.GetControl<CarpaClient.Controls.RFGrid>("grid");
            Galbenia.Windows.Controls.MultiSelectColumn uniSelect = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            Galbenia.Windows.Controls.Button query = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.btnRedBack = this.GetControl<Galbenia.Windows.Controls.Button>("btnRedBack");
            this.btnBatchDelete = this.GetControl<Galbenia.Windows.Controls.Button>("btnBatchDelete");
            this.btnBatchPass = this.GetControl<Galbenia.Windows.Controls.Button>("btnBatchPass");
            PickBillCaoGaoAction action = ((PickBillCaoGaoAction)(this.Action));
            this.selall.Change += new System.EventHandler(action.doSelAll);
            this.grid.RowDoubleClick += new System.EventHandler(action.doBillDouble);
            this.grid.BeforeDataBind += new System.EventHandler(action.doBindHistoryData);
            this.grid.AfterDataBind += new System.EventHandler(action.doAfterDataBind);
            this.grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRowRendering);
            uniSelect.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doChange);
            query.Click += new System.EventHandler(action.doGridPagerRefresh);
            this.btnRedBack.Click += new System.EventHandler(action.DoBillRedWord);
            this.btnBatchDelete.Click += new System.EventHandler(action.doDelete);
            this.btnBatchPass.Click += new System.EventHandler(action.doBatchPass);
        }
    }
}
