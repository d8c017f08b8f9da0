namespace CarpaClient.Base {
    using Galbenia.Windows.Controls;
    using System.Diagnostics;
    
    
    public partial class AttributeForm : Form {
        
        internal HiddenField parid;
        
        internal DropDownEdit AssistType;
        
        internal XWGrid grid;
        
        internal Button btnAdd;
        
        internal Button btnEdit;
        
        internal Button btnDel;
        
        [DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.parid = this.GetControl<HiddenField>("parid");
            this.AssistType = this.GetControl<DropDownEdit>("AssistType");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnAdd = this.GetControl<Button>("btnAdd");
            this.btnEdit = this.GetControl<Button>("btnEdit");
            this.btnDel = this.GetControl<Button>("btnDel");
            AttributeAction Action = ((AttributeAction)(this.Action));
            this.AssistType.Change += Action.doChange;
            this.grid.RowDoubleClick += Action.doEdit;
            this.grid.RowMouseEnter += Action.doRowMouseEnter;
            this.btnAdd.Click += Action.doAdd;
            this.btnEdit.Click += Action.doEdit;
            this.btnDel.Click += Action.doDelete;
        }
    }
}
