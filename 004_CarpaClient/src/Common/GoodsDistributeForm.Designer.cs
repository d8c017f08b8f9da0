namespace CarpaClient.Common {
    using System;
    using System.Windows.Browser;
    using Galbenia.Windows.Controls;
    using CarpaServer.Proxy;


    public class GoodsDistributeForm: Form {
        internal Label fullname;
        
        internal XWGrid grid;
        
        internal Button btnPrev;
        
        internal Button btnNext;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.fullname = this.GetControl<Label>("fullname");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnPrev = this.GetControl<Button>("btnPrev");
            this.btnNext = this.GetControl<Button>("btnNext");
            GoodsDistributeAction action = ((GoodsDistributeAction)(this.Action));
            this.grid.RowMouseEnter += new System.EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            this.grid.SelectionChanged += new System.EventHandler(action.doSaleData);
            this.grid.RowDoubleClick += new System.EventHandler(action.DoDoubleClick);
            this.grid.GetRowNo += new System.EventHandler<DataGridGetRowNoEventArgs>(action.doGetRowNo);
            this.grid.CellRendering += new System.EventHandler<DataGridCellRenderingEventArgs>(action.doCellRender);
            this.grid.BeforeDataBind += new System.EventHandler(action.doBeforeDataBind);
            this.grid.Change += new System.EventHandler(action.DoRefUpDownBtn);
            this.btnPrev.Click += new System.EventHandler(action.OnPrevLayer);
            this.btnNext.Click += new System.EventHandler(action.OnNextLayer);
        }
    }
}
