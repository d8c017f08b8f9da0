/*
 * Looks up the report's hidden date fields, labels, grid, pager, print buttons and spacer by name,
 * then routes grid, pager and button events to Js_DepartGainReportAction. Summary loading, row
 * double-click, page index change, the print-all button, the stype button and two unnamed buttons
 * each call into that action. The form keeps no state beyond the control references, so every
 * handler works through the action.
 */
using System;

namespace CarpaClient.Account
{
	public class Js_DepartGainReportForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.HiddenField HiStartdate;
		internal Galbenia.Windows.Controls.HiddenField HiEnddate;
		internal Galbenia.Windows.Controls.TextLabel sfullname;
		internal Galbenia.Windows.Controls.TextLabel dfullname;
		internal Galbenia.Windows.Controls.Label Date;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.DataPager pgCustomer;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrintAll;
		internal Galbenia.Windows.Controls.HSpacer printPannel;
		internal Galbenia.Windows.Controls.Button btnStype;

		protected override void InitializeAction()
        {
            HiStartdate = this.GetControl<Galbenia.Windows.Controls.HiddenField>("HiStartdate");
            HiEnddate = this.GetControl<Galbenia.Windows.Controls.HiddenField>("HiEnddate");
            sfullname = this.GetControl<Galbenia.Windows.Controls.TextLabel>("sfullname");
            dfullname = this.GetControl<Galbenia.Windows.Controls.TextLabel>("dfullname");
            Date = this.GetControl<Galbenia.Windows.Controls.Label>("Date");
            grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            pgCustomer = this.GetControl<Galbenia.Windows.Controls.DataPager>("pgCustomer");
            btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            btnPrintAll = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrintAll");
            printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            btnStype = this.GetControl<Galbenia.Windows.Controls.Button>("btnStype");

            // SummaryLoaded is attached to the grid so that the action runs after the grid's
            // summary has been loaded.
            grid.SummaryLoaded += new EventHandler(((Js_DepartGainReportAction)Action).doSummaryLoaded);
            grid.RowDoubleClick += new EventHandler(((Js_DepartGainReportAction)Action).doShowDetail);
            // Page index changes on pgCustomer are handled by the action, not by the grid itself.
            pgCustomer.PageIndexChanged += new EventHandler(((Js_DepartGainReportAction)Action).doCustomerPageIndexChanged);
            // btnPrintAll's Click is wired to doFullReportBeforeExecute, while btnPrint gets no
            // handler here.
            btnPrintAll.Click += new EventHandler(((Js_DepartGainReportAction)Action).doFullReportBeforeExecute);
            // The double parentheses around Action perform the same cast as the other lines.
            btnStype.Click += new EventHandler(((Js_DepartGainReportAction)(Action)).doShowStypeSelect);
            // Row double-click and __button1 both call doShowDetail.
            this.GetControl<Galbenia.Windows.Controls.Button>("__button1").Click += new System.EventHandler(((Js_DepartGainReportAction)Action).doShowDetail);
            this.GetControl<Galbenia.Windows.Controls.Button>("__button2").Click += new System.EventHandler(((Js_DepartGainReportAction)Action).doShowHistory);
        }
    }
}
