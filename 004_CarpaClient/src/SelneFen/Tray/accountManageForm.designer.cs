#pragma warning disable 1591

namespace SelneFen.Tray {
    
    
    public class accountManageForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.Label lblTitle;
        
        internal Galbenia.Windows.Controls.DataGrid gridata;
        
        internal Galbenia.Windows.Controls.Label EditonLabel;
        
        internal Galbenia.Windows.Controls.Button btnActived;
        
        internal Galbenia.Windows.Controls.Button btnIsInvocation;
        
        internal Galbenia.Windows.Controls.Button btnDisplay;
        
        internal Galbenia.Windows.Controls.Button btnUpgradeDatabase;
        
        internal Galbenia.Windows.Controls.Button btnUpRemove;
        
        internal Galbenia.Windows.Controls.Button btnDownRemove;
        
        internal Galbenia.Windows.Controls.Button btnSetReportServer;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.lblTitle = base.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
            this.gridata = base.GetControl<Galbenia.Windows.Controls.DataGrid>("gridata");
            this.EditonLabel = base.GetControl<Galbenia.Windows.Controls.Label>("EditonLabel");
            Galbenia.Windows.Controls.Button __button1;
            __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button __button2;
            __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button __button3;
            __button3 = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            this.btnActived = base.GetControl<Galbenia.Windows.Controls.Button>("btnActived");
            Galbenia.Windows.Controls.Button __button4;
            __button4 = base.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            this.btnIsInvocation = base.GetControl<Galbenia.Windows.Controls.Button>("btnIsInvocation");
            this.btnDisplay = base.GetControl<Galbenia.Windows.Controls.Button>("btnDisplay");
            this.btnUpgradeDatabase = base.GetControl<Galbenia.Windows.Controls.Button>("btnUpgradeDatabase");
            this.btnUpRemove = base.GetControl<Galbenia.Windows.Controls.Button>("btnUpRemove");
            this.btnDownRemove = base.GetControl<Galbenia.Windows.Controls.Button>("btnDownRemove");
            this.btnSetReportServer = base.GetControl<Galbenia.Windows.Controls.Button>("btnSetReportServer");
            SelneFen.Tray.accountManageAction informAction;
            informAction = ((SelneFen.Tray.accountManageAction)(this.Action));
            this.gridata.SelectionChanged += new System.EventHandler(informAction.doSelectionRow);
            this.gridata.RowDoubleClick += new System.EventHandler(informAction.doModfly);
            this.gridata.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(informAction.doRowRendering);
            __button1.Click += new System.EventHandler(informAction.doAddDemo);
            __button2.Click += new System.EventHandler(informAction.doAdd);
            __button3.Click += new System.EventHandler(informAction.doDel);
            this.btnActived.Click += new System.EventHandler(informAction.doActived);
            __button4.Click += new System.EventHandler(informAction.doModfly);
            this.btnIsInvocation.Click += new System.EventHandler(informAction.doInvocation);
            this.btnDisplay.Click += new System.EventHandler(informAction.doDisplay);
            this.btnUpgradeDatabase.Click += new System.EventHandler(informAction.beforedoUpgradeDatabase);
            this.btnUpRemove.Click += new System.EventHandler(informAction.doUpRemove);
            this.btnDownRemove.Click += new System.EventHandler(informAction.doDownRemove);
            this.btnSetReportServer.Click += new System.EventHandler(informAction.SetReportServer);
        }
    }
}

#pragma warning restore 1591
