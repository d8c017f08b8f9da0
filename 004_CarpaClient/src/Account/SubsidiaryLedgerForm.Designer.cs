namespace CarpaClient.Account
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;
    
    public class SubsidiaryLedgerForm : Form
    {
        
        internal Galbenia.Windows.Controls.Label Title;
        
        internal Galbenia.Windows.Controls.TextLabel branch;
        
        internal Galbenia.Windows.Controls.TextLabel period;
        
        internal Galbenia.Windows.Controls.TextLabel billdatetime;
        
        internal Galbenia.Windows.Controls.TextLabel currency;
        
        internal Galbenia.Windows.Controls.TextLabel selectedaccount;
        
        internal Galbenia.Windows.Controls.TreeView tree;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        
        internal Galbenia.Windows.Controls.ReportAction reportPrint;
        
        internal Galbenia.Windows.Controls.Button btnGeneral;
        
        internal Galbenia.Windows.Controls.Button btnVoucher;
        
        protected override void InitializeAction()
        {
            this.Title = base.GetControl<Galbenia.Windows.Controls.Label>("Title");
            this.branch = base.GetControl<Galbenia.Windows.Controls.TextLabel>("branch");
            this.period = base.GetControl<Galbenia.Windows.Controls.TextLabel>("period");
            this.billdatetime = base.GetControl<Galbenia.Windows.Controls.TextLabel>("billdatetime");
            this.currency = base.GetControl<Galbenia.Windows.Controls.TextLabel>("currency");
            this.selectedaccount = base.GetControl<Galbenia.Windows.Controls.TextLabel>("selectedaccount");
            this.tree = base.GetControl<Galbenia.Windows.Controls.TreeView>("tree");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.reportPrint = base.GetControl<Galbenia.Windows.Controls.ReportAction>("reportPrint");
            Galbenia.Windows.Controls.Button button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.btnGeneral = base.GetControl<Galbenia.Windows.Controls.Button>("btnGeneral");
            this.btnVoucher = base.GetControl<Galbenia.Windows.Controls.Button>("btnVoucher");
            SubsidiaryLedgerAction action = ((SubsidiaryLedgerAction)(this.Action));
            Loaded += new EventHandler(action.doLoaded);
            tree.TreeNodeClick += new EventHandler(action.doTreeViewChange);
            tree.TreeNodeRendering += new EventHandler<Galbenia.Windows.Controls.TreeNodeRenderingEventArgs>(action.doExpend);
            grid.RowDoubleClick += new EventHandler(action.doRowDouble);
            button1.Click += new EventHandler(action.DoQuery);
            btnGeneral.Click += new EventHandler(action.DoGerneralLedger);
            btnVoucher.Click += new EventHandler(action.DoVoucher);
        }
    }
}
