namespace CarpaClient.Service
{
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using Carpa;
    using Galbenia.Windows.Controls;
    
    /// <summary>
    /// 类CarpaClient.Service.OrderUnWarnForm 的摘要说明。
    /// </summary>
    public class OrderUnWarnForm : Form {
        
        internal Galbenia.Windows.Controls.Label tableTitle;
        
        internal XWGrid grid;
        
        internal Galbenia.Windows.Controls.Button btnReset;
        
        internal Galbenia.Windows.Controls.Button btnDelay;
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.tableTitle = this.GetControl<Galbenia.Windows.Controls.Label>("tableTitle");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnReset = this.GetControl<Galbenia.Windows.Controls.Button>("btnReset");
            this.btnDelay = this.GetControl<Galbenia.Windows.Controls.Button>("btnDelay");
            OrderUnWarnAction action = ((OrderUnWarnAction)(this.Action));
            btnReset.Click += new System.EventHandler(action.doReset);
            btnDelay.Click += new System.EventHandler(action.doDelay);
        }
    }
}
