namespace CarpaClient.Base {
    using Galbenia.Windows.Controls;
    using System.Diagnostics;
    
    
    public partial class AtypeSearchForm : Form {
        
        internal HiddenField enableEdit;
        
        internal HiddenField parid;
        
        internal HiddenField jmtype;
        
        internal HiddenField type;
        
        internal XWSelectorEdit Branch;
        
        internal TextEdit usercode;
        
        internal TextEdit fullname;
        
        internal Label path;
        
        internal XWGrid grid;
        
        internal Button btnEdit;
        
        internal Button btnDel;
        
        [DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.enableEdit = this.GetControl<HiddenField>("enableEdit");
            this.parid = this.GetControl<HiddenField>("parid");
            this.jmtype = this.GetControl<HiddenField>("jmtype");
            this.type = this.GetControl<HiddenField>("type");
            this.Branch = this.GetControl<XWSelectorEdit>("Branch");
            this.usercode = this.GetControl<TextEdit>("usercode");
            this.fullname = this.GetControl<TextEdit>("fullname");
            Button __button1 = this.GetControl<Button>("__button1");
            this.path = this.GetControl<Label>("path");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnEdit = this.GetControl<Button>("btnEdit");
            this.btnDel = this.GetControl<Button>("btnDel");
            AtypeSearchAction Action = ((AtypeSearchAction)(this.Action));
            __button1.Click += Action.doConfirm;
            this.grid.GetRowNo += Action.doGetNoRows;
            this.grid.SelectionChanged += Action.doFzGetPath;
            this.grid.RowDoubleClick += Action.doEdit;
            this.grid.RowMouseEnter += Action.doRowMouseEnter;
            this.btnEdit.Click += Action.doEdit;
            this.btnDel.Click += Action.doDelete;
        }
    }
}
