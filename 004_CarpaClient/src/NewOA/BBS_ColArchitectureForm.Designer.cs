namespace CarpaClient.NewOA {
    using Galbenia.Windows.Controls;
    
    
    public class BBS_ColArchitectureForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.DataGrid grid1;
        
        internal Galbenia.Windows.Controls.DataGrid grid2;
        
        internal Galbenia.Windows.Controls.DataGrid grid3;
        
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.grid1 = this.GetControl<Galbenia.Windows.Controls.DataGrid>("grid1");
            this.grid2 = this.GetControl<Galbenia.Windows.Controls.DataGrid>("grid2");
            this.grid3 = this.GetControl<Galbenia.Windows.Controls.DataGrid>("grid3");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            BBS_ColArchitectureAction action = ((BBS_ColArchitectureAction)(this.Action));
            this.grid1.CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(action.DoCellRendering);
            this.grid1.RowDoubleClick += new System.EventHandler(action.DoClick);
            this.grid1.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.DoRowMouserEnter);
            this.grid2.CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(action.DoCellRendering);
            this.grid2.RowDoubleClick += new System.EventHandler(action.DoClick);
            this.grid2.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.DoRowMouserEnter);
            this.grid3.CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(action.DoCellRendering);
            this.grid3.RowDoubleClick += new System.EventHandler(action.DoClick);
            this.grid3.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.DoRowMouserEnter);
        }
    }
}
