namespace CarpaClient.Report
{
    partial class ItemStockQtyForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.HiddenField limit;
        internal Galbenia.Windows.Controls.HiddenField limittype;
        internal Galbenia.Windows.Controls.VBlock FormPanle;
        internal Galbenia.Windows.Controls.Label PageTitle;
        internal Galbenia.Windows.Controls.TextLabel Ktype;
        internal Galbenia.Windows.Controls.HPanel SecongRight;
        internal GraspControls.GraspGrid BillGrid;
        internal GraspControls.GraspGrid GoodsGrid;
        internal Galbenia.Windows.Controls.VBlock AuditPanel;
        internal Galbenia.Windows.Controls.HPanel BottomLeft;
        internal GraspControls.GraspButton btnStock;
        internal Galbenia.Windows.Controls.HPanel BottomRightLeft;
        internal GraspControls.GraspButton Help;
        internal GraspControls.GraspXWPrintButton Print;
        internal Galbenia.Windows.Controls.ReportAction PrintReport;
        internal GraspControls.GraspCancelButton Close;
        internal Galbenia.Windows.Controls.HPanel BottomRightRight;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            limit = GetControl<Galbenia.Windows.Controls.HiddenField>("limit");
            limittype = GetControl<Galbenia.Windows.Controls.HiddenField>("limittype");
            Galbenia.Windows.Controls.Hotkey hotkey1 = GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
            FormPanle = GetControl<Galbenia.Windows.Controls.VBlock>("FormPanle");
            PageTitle = GetControl<Galbenia.Windows.Controls.Label>("PageTitle");
            Ktype = GetControl<Galbenia.Windows.Controls.TextLabel>("Ktype");
            SecongRight = GetControl<Galbenia.Windows.Controls.HPanel>("SecongRight");
            BillGrid = GetControl<GraspControls.GraspGrid>("BillGrid");
            GoodsGrid = GetControl<GraspControls.GraspGrid>("GoodsGrid");
            AuditPanel = GetControl<Galbenia.Windows.Controls.VBlock>("AuditPanel");
            BottomLeft = GetControl<Galbenia.Windows.Controls.HPanel>("BottomLeft");
            btnStock = GetControl<GraspControls.GraspButton>("btnStock");
            BottomRightLeft = GetControl<Galbenia.Windows.Controls.HPanel>("BottomRightLeft");
            Help = GetControl<GraspControls.GraspButton>("Help");
            Print = GetControl<GraspControls.GraspXWPrintButton>("Print");
            PrintReport = GetControl<Galbenia.Windows.Controls.ReportAction>("PrintReport");
            Close = GetControl<GraspControls.GraspCancelButton>("Close");
            BottomRightRight = GetControl<Galbenia.Windows.Controls.HPanel>("BottomRightRight");

            ItemStockQtyAction action = (ItemStockQtyAction)Action;
            Loading += action.DoLoading;
            Closing += action.DoFormClosing;
            hotkey1.Execute += action.DoF5;
            BillGrid.RowRendering += action.DoBillGridRowRendering;
            GoodsGrid.RowRendering += action.DoBillGridRowRendering;
            Help.Click += action.DoHelp;
        }

        public ItemStockQtyForm()
        {
        }
    }
}
