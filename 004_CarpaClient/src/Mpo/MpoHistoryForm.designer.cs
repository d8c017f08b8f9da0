namespace CarpaClient.Mpo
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
    /// 类CarpaClient.Mpo.MpoHistoryForm 的摘要说明。
    /// </summary>
    public class MpoHistoryForm : Form {
        
        internal XWGrid Grid;
        
        internal XWPrintButton btnPrint;
        
        internal ReportAction PrintReport;
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.Grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.PrintReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("PrintReport");
            MpoHistoryAction action = ((MpoHistoryAction)(this.Action));
            Grid.RowDoubleClick += new System.EventHandler(action.RowDoubleClicked);
            Grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.ShowHint);
            __button1.Click += new System.EventHandler(action.QueryBill);
            __button2.Click += new System.EventHandler(action.OnClear);
            btnPrint.Click += new System.EventHandler(action.OnPrint);
        }
    }
}
