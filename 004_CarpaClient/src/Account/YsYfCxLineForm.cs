/*
 * Prepares the YsYfCxLine form by resolving its labels, grid, pager and print buttons, then
 * routing grid, pager and button events to YsYfCxLineAction. Details open in two ways, both
 * calling doShowDetail: by double-clicking a grid row that does not open a next layer, or by
 * pressing the __button2 control. Page changes on pgCustomer go to a separate handler.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;

namespace CarpaClient.Account {
    public class YsYfCxLineForm : Form {
        internal Label startdate;
        internal Label enddate;
        internal TextLabel repLabel;
        internal XWGrid grid;
        internal DataPager pgCustomer;
        internal XWPrintButton btnPrint;

        protected override void InitializeAction() {
            startdate = GetControl<Label>("startdate");
            enddate = GetControl<Label>("enddate");
            repLabel = GetControl<TextLabel>("repLabel");
            grid = GetControl<XWGrid>("grid");
            pgCustomer = GetControl<DataPager>("pgCustomer");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            // Held only in a local; its Click is routed to doFullReportBeforeExecute, while
            // btnPrint gets no handler here.
            XWPrintButton fullReportButton = GetControl<XWPrintButton>("__xWPrintButton1");
            Button filterButton = GetControl<Button>("__button1");
            Button detailButton = GetControl<Button>("__button2");
            YsYfCxLineAction action = (YsYfCxLineAction)Action;
            grid.NonNextLayerDoubleClick += action.doShowDetail;
            grid.RowMouseEnter += action.doRowMouseEnter;
            grid.SummaryLoaded += action.doSummaryLoaded;
            pgCustomer.PageIndexChanged += action.doCustomerPageIndexChanged;
            fullReportButton.Click += action.doFullReportBeforeExecute;
            filterButton.Click += action.doFilter;
            detailButton.Click += action.doShowDetail;
        }
    }
}
