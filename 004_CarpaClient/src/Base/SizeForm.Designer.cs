namespace CarpaClient.Base {
    using Galbenia.Windows.Controls;
    using System.Diagnostics;
    
    
    public partial class SizeForm : Form {
        
        internal HiddenField parid;
        
        internal Label path;
        
        internal XWGrid grid;
        
        internal ReportAction acReport;
        
        internal Button btnAdd;
        
        internal Button btnEdit;
        
        internal Button btnDel;
        
        internal Button btnOrder;
        
        internal Button btnUp;
        
        internal Button btnDown;
        
        [DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.parid = this.GetControl<HiddenField>("parid");
            this.path = this.GetControl<Label>("path");
            this.grid = this.GetControl<XWGrid>("grid");
            this.acReport = this.GetControl<ReportAction>("acReport");
            this.btnAdd = this.GetControl<Button>("btnAdd");
            this.btnEdit = this.GetControl<Button>("btnEdit");
            this.btnDel = this.GetControl<Button>("btnDel");
            this.btnOrder = this.GetControl<Button>("btnOrder");
            this.btnUp = this.GetControl<Button>("btnUp");
            this.btnDown = this.GetControl<Button>("btnDown");
            SizeAction Action = ((SizeAction)(this.Action));
            this.grid.SelectionChanged += Action.doFzGetPath;
            this.grid.RowDoubleClick += Action.doEdit;
            this.grid.RowMouseEnter += Action.doRowMouseEnter;
            this.btnAdd.Click += Action.doAdd;
            this.btnEdit.Click += Action.doEdit;
            this.btnDel.Click += Action.doDelete;
            this.btnOrder.Click += Action.doSaveOrder;
            this.btnUp.Click += Action.doUp;
            this.btnDown.Click += Action.doDown;
        }
    }
}
