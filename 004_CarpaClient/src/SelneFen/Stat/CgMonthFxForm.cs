/*
 * Looks up the form's labels, drop-downs, grid, pager, print buttons, report objects and buttons,
 * then routes their events to CgMonthFxAction. Handlers are attached to both lifecycle events,
 * both drop-downs, three grid events, the pager's page change and three buttons. btnPrint, report,
 * reportall and printPannel get no handler here.
 */
using CarpaClient.Stat;
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using SelneFen.Serial;
using SelneFen.Controls;
using Galbenia;

namespace SelneFen.Stat
{
    /// <summary>
    ///    Class Description: CgMonthFxForm视图类
    /// </summary>
    public class CgMonthFxForm : Form
    {
        internal HiddenField queryType;
        internal Label lblTitle;
        internal Label startDate;
        internal Label endDate;
        internal DropDownEdit totalType;
        internal TextLabel pty;
        internal DropDownEdit unit;
        internal XWGrid grid;
        internal DataPager pgCustomer;
        internal XWPrintButton btnPrint;
        internal ReportAction report;
        internal XWPrintButton btnPrintAll;
        internal ReportAction reportall;
        internal HSpacer printPannel;
        internal Button btnInput;
        internal Button btnChart;

        protected override void InitializeAction()
        {
            queryType = GetControl<HiddenField>("queryType");
            lblTitle = GetControl<Label>("lblTitle");
            startDate = GetControl<Label>("startDate");
            endDate = GetControl<Label>("endDate");
            totalType = GetControl<DropDownEdit>("totalType");
            pty = GetControl<TextLabel>("pty");
            unit = GetControl<DropDownEdit>("unit");
            grid = GetControl<XWGrid>("grid");
            pgCustomer = GetControl<DataPager>("pgCustomer");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            report = GetControl<ReportAction>("report");
            btnPrintAll = GetControl<XWPrintButton>("btnPrintAll");
            reportall = GetControl<ReportAction>("reportall");
            printPannel = GetControl<HSpacer>("printPannel");
            btnInput = GetControl<Button>("btnInput");
            btnChart = GetControl<Button>("btnChart");
            CgMonthFxAction action = (CgMonthFxAction)Action;
            // Loading and Loaded are subscribed to separate handlers, doLoading and doFormLoaded.
            Loading += action.doLoading;
            Loaded += action.doFormLoaded;
            totalType.Change += action.doChange;
            // totalType and unit use differently named handlers, doChange and doonchange, so each
            // drop-down's change is handled on its own.
            unit.Change += action.doonchange;
            // A double-click on a row without a next layer and a click on btnChart both call
            // doShowChart, so its signature must fit both event delegate types.
            grid.NonNextLayerDoubleClick += action.doShowChart;
            // SummaryLoaded and RowMouseEnter each go to their own grid handler.
            grid.SummaryLoaded += action.doSummaryLoaded;
            grid.RowMouseEnter += action.doRowMouseEnter;
            // Page changes on pgCustomer go to doCustomerPageIndexChanged.
            pgCustomer.PageIndexChanged += action.doCustomerPageIndexChanged;
            // Of the two print buttons, only btnPrintAll gets a Click subscription, to DoPrintAll.
            // btnPrint has none in this method.
            btnPrintAll.Click += action.DoPrintAll;
            btnInput.Click += action.doInput;
            btnChart.Click += action.doShowChart;
        }
    }
}
