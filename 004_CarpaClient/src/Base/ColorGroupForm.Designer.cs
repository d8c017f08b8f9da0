namespace CarpaClient.Base {
    using System;
    using System.Windows.Browser;
    using Galbenia.Windows.Controls;
    using CarpaServer.Proxy;


    public class ColorGroupForm: Form {
        internal HiddenField parid;
        
        internal Label path;
        
        internal XWGrid grid;
        
        internal Button btnAdd;
        
        internal Button btnEdit;
        
        internal Button btnDel;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.parid = this.GetControl<HiddenField>("parid");
            this.path = this.GetControl<Label>("path");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnAdd = this.GetControl<Button>("btnAdd");
            this.btnEdit = this.GetControl<Button>("btnEdit");
            this.btnDel = this.GetControl<Button>("btnDel");
            ColorGroupAction action = ((ColorGroupAction)(this.Action));
            this.grid.SelectionChanged += new System.EventHandler(action.doFzGetPath);
            this.grid.RowDoubleClick += new System.EventHandler(action.doEdit);
            this.grid.RowMouseEnter += new System.EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            this.btnAdd.Click += new System.EventHandler(action.doAdd);
            this.btnEdit.Click += new System.EventHandler(action.doEdit);
            this.btnDel.Click += new System.EventHandler(action.doDelete);
        }
    }
}
