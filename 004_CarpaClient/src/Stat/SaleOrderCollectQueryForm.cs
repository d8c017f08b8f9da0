/*
 * Looks up a query form's labels, unit drop-down, grid, print controls and two buttons into
 * fields, then routes their events to its SaleOrderCollectQueryAction. The form's Loaded and
 * Loading events, unit's Change event, the grid's RowRendering and RowDoubleClick events, and each
 * of the two buttons get one handler apiece.
 */
namespace CarpaClient.Stat {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using System.Windows.Browser;
    using Galbenia.Windows.Controls;
    using Carpa.Collections;
    using Label = Galbenia.Windows.Controls.Label;
    using Button = Galbenia.Windows.Controls.Button;
    
    
    public class SaleOrderCollectQueryForm : Form {

        internal Label lblTitle;
        
        internal Label startdate;
        
        internal Label enddate;
        
        internal TextLabel stype;
        
        internal DropDownEdit unit;
        
        internal XWGrid grid;
        
        internal XWPrintButton btnPrint;
        
        /// <summary>
        /// report is typed ReportAction yet is fetched with GetControl like the visual controls.
        /// It, btnPrint and printPannel get no handler in this method.
        /// </summary>
        internal ReportAction report;
        
        internal HSpacer printPannel;
        
        internal Button btnShowDetail;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.lblTitle = this.GetControl<Label>("lblTitle");
            this.startdate = this.GetControl<Label>("startdate");
            this.enddate = this.GetControl<Label>("enddate");
            this.stype = this.GetControl<TextLabel>("stype");
            this.unit = this.GetControl<DropDownEdit>("unit");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.report = this.GetControl<ReportAction>("report");
            this.printPannel = this.GetControl<HSpacer>("printPannel");
            Button __button1 = this.GetControl<Button>("__button1");
            this.btnShowDetail = this.GetControl<Button>("btnShowDetail");
            SaleOrderCollectQueryAction SaleOrderCollectQueryAction1 = ((SaleOrderCollectQueryAction)(this.Action));
            this.Loaded += new System.EventHandler(SaleOrderCollectQueryAction1.doLoaded);
            // Loading is subscribed after Loaded, but += order only orders handlers within one
            // event. Which of the two events fires first is decided by the form, not by these
            // lines.
            this.Loading += new System.EventHandler(SaleOrderCollectQueryAction1.doLoading);
            this.unit.Change += new System.EventHandler(SaleOrderCollectQueryAction1.doonchange);
            // RowRendering is the only subscription here with its own argument type,
            // DataGridRowRenderingEventArgs; the row double-click uses plain EventArgs.
            this.grid.RowRendering += new System.EventHandler<DataGridRowRenderingEventArgs>(SaleOrderCollectQueryAction1.doRowRendering);
            this.grid.RowDoubleClick += new System.EventHandler(SaleOrderCollectQueryAction1.doClick);
            // __button1 stays a local and is wired to DoInput. btnShowDetail is kept as a field,
            // so it can still be reached after setup.
            __button1.Click += new System.EventHandler(SaleOrderCollectQueryAction1.DoInput);
            this.btnShowDetail.Click += new System.EventHandler(SaleOrderCollectQueryAction1.DoShowDetail);
        }
    }
}
