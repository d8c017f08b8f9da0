/*
 * Binds a summary report with a title, date labels, grid, printing and a report action to its
 * action. Controls are looked up by name, then grid row rendering and double-clicks plus two
 * button clicks are each routed to an action handler.
 */
namespace CarpaClient.Vch.Combination
{
    using System;
    using System.Windows;
    using System.Windows.Browser;
    using CarpaClient;
    using Carpa.Silverlight;
    using Galbenia.Windows.Controls;
    
    public class CombinationSaleOrderCollectForm : Form
    {
        internal Label lblTitle;
        internal Label startdate;
        internal Label enddate;
        internal TextLabel stype;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal ReportAction report;
        internal HSpacer printPannel;
        internal Button btnShowDetail;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.lblTitle = this.GetControl<Label>("lblTitle");
            this.startdate = this.GetControl<Label>("startdate");
            this.enddate = this.GetControl<Label>("enddate");
            this.stype = this.GetControl<TextLabel>("stype");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.report = this.GetControl<ReportAction>("report");
            this.printPannel = this.GetControl<HSpacer>("printPannel");
            // The unnamed button is looked up between the named ones. Order only matters in that
            // all lookups precede the subscriptions.
            Button button1 = this.GetControl<Button>("__button1");
            this.btnShowDetail = this.GetControl<Button>("btnShowDetail");
            CombinationSaleOrderCollectAction formAction = this.Action.As<CombinationSaleOrderCollectAction>();
            // Row rendering and row double-click on the same grid go to different handlers,
            // doRowRendering and doClick.
            this.grid.RowRendering += formAction.doRowRendering;
            this.grid.RowDoubleClick += formAction.doClick;
            button1.Click += formAction.DoInput;
            this.btnShowDetail.Click += formAction.DoShowDetail;
        }
        
        /// <summary>
        /// Empty; the fields stay null until InitializeAction runs.
        /// </summary>
        public CombinationSaleOrderCollectForm()
        {
        }
    }
}
