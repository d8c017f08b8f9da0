namespace CarpaClient.Base {
    using System;
    using System.Windows.Browser;
    using Galbenia.Windows.Controls;
    using CarpaServer.Proxy;


    public class OperationListForm: Form {
        internal Label title;
        
        internal HPanel searchPanel;
        
        internal XWSelectorEdit Branch;
        
        internal TextEdit txtSonNum;
        
        internal XWGrid grid;
        
        internal XWPrintButton btnPrint;
        
        internal ReportAction acReport;
        
        internal Button btnEdit;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.title = this.GetControl<Label>("title");
            this.searchPanel = this.GetControl<HPanel>("searchPanel");
            this.Branch = this.GetControl<XWSelectorEdit>("Branch");
            this.txtSonNum = this.GetControl<TextEdit>("txtSonNum");
            Button __button1 = this.GetControl<Button>("__button1");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.acReport = this.GetControl<ReportAction>("acReport");
            Button __button2 = this.GetControl<Button>("__button2");
            this.btnEdit = this.GetControl<Button>("btnEdit");
            Button __button3 = this.GetControl<Button>("__button3");
            OperationListAction action = ((OperationListAction)(this.Action));
            this.Branch.Change += new System.EventHandler(action.dochange);
            __button1.Click += new System.EventHandler(action.BtnSearchClick);
            this.grid.RowDoubleClick += new System.EventHandler(action.GridRowDoubleClick);
            __button2.Click += new System.EventHandler(action.doAdd);
            this.btnEdit.Click += new System.EventHandler(action.doEdit);
            __button3.Click += new System.EventHandler(action.doDelete);
        }
    }
}
