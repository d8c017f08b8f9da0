/*
 * Connects a report grid with printing to its action. The grid, print button and report action are
 * looked up by name, and the single unnamed button's click goes to doFilter.
 */
namespace CarpaClient.Teller
{
    using System;
    using System.Windows;
    using System.Windows.Browser;
    using CarpaClient;
    using Carpa.Silverlight;
    using Galbenia.Windows.Controls;
    
    public class TEMoneySummaryReportForm : Form
    {
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal ReportAction acReport;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            // The report action is fetched like a control, by the name given in the layout.
            this.acReport = this.GetControl<ReportAction>("acReport");
            Button button1 = this.GetControl<Button>("__button1");
            TEMoneySummaryReportAction formAction = this.Action.As<TEMoneySummaryReportAction>();
            button1.Click += formAction.doFilter;
        }
        
        public TEMoneySummaryReportForm()
        {
        }
    }
}
