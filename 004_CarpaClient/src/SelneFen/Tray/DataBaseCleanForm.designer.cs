#pragma warning disable 1591

namespace SelneFen.Tray {
    
    
    public class DataBaseCleanForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button __button1;
            __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button __button2;
            __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button __button3;
            __button3 = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Galbenia.Windows.Controls.CancelButton __cancelButton1;
            __cancelButton1 = base.GetControl<Galbenia.Windows.Controls.CancelButton>("__cancelButton1");
            CarpaClient.Tray.DataBaseCleanAction informAction;
            informAction = ((CarpaClient.Tray.DataBaseCleanAction)(this.Action));
            this.grid.RowDoubleClick += new System.EventHandler(informAction.DoModfly);
            __button1.Click += new System.EventHandler(informAction.DoAdd);
            __button2.Click += new System.EventHandler(informAction.DoModfly);
            __button3.Click += new System.EventHandler(informAction.DoDel);
            __cancelButton1.Click += new System.EventHandler(informAction.DoCancel);
        }
    }
}

#pragma warning restore 1591
