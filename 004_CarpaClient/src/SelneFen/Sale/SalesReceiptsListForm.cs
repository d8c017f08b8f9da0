/*
 * Binds a list screen holding two date labels, a grid, a print button and a ReportAction control
 * to SalesReceiptsListAction. Grid double-clicks and two button clicks are the only events it
 * wires.
 */
using CarpaClient.Sale;
namespace SelneFen.Sale
{

    public class SalesReceiptsListForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.Label startdate;
        internal Galbenia.Windows.Controls.Label enddate;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.ReportAction tReport;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            startdate = GetControl<Galbenia.Windows.Controls.Label>("startdate");
            enddate = GetControl<Galbenia.Windows.Controls.Label>("enddate");
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            btnPrint = GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            tReport = GetControl<Galbenia.Windows.Controls.ReportAction>("tReport");
            var 按钮1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            var 按钮2 = GetControl<Galbenia.Windows.Controls.Button>("__button2");
            var 动作=(SalesReceiptsListAction)this.Action;
            grid.RowDoubleClick += new System.EventHandler(动作.doShowBill);
            按钮1.Click += new System.EventHandler(动作.doGridPagerRefresh);
            // 按钮2 and a grid row double-click share doShowBill, so both entry points run the same
            // handler and any change to it affects both.
            按钮2.Click += new System.EventHandler(动作.doShowBill);
		}
    }
}
