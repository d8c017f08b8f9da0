/*
 * Wires a sale-order summary report form to SaleOrderCollectLineQueryAction. It fetches the title
 * and date labels, a unit drop-down, the grid and the print controls. It then forwards the form's
 * Loading event, unit changes, grid row rendering and two show-detail triggers to the action.
 */
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
namespace CarpaClient.Stat
{ 
    public class SaleOrderCollectLineQueryForm : Galbenia.Windows.Controls.Form
    {   
        internal Galbenia.Windows.Controls.Label lblTitle;
        internal Galbenia.Windows.Controls.Label startdate;
        internal Galbenia.Windows.Controls.Label enddate;
        internal Galbenia.Windows.Controls.TextLabel stype;
        internal Galbenia.Windows.Controls.DropDownEdit unit;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.ReportAction report;
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        internal Galbenia.Windows.Controls.Button btnShowDetail;
        protected override void InitializeAction()
        {
            this.lblTitle = base.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
            this.startdate = base.GetControl<Galbenia.Windows.Controls.Label>("startdate");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.Label>("enddate");
            this.stype = base.GetControl<Galbenia.Windows.Controls.TextLabel>("stype");
            this.unit = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("unit");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.report = base.GetControl<Galbenia.Windows.Controls.ReportAction>("report");
            this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            this.btnShowDetail = base.GetControl<Galbenia.Windows.Controls.Button>("btnShowDetail");
        
            SaleOrderCollectLineQueryAction action = (SaleOrderCollectLineQueryAction)this.Action;
        
            // Loading is the form's own event, so doLoading is attached to this rather than to a
            // control.
            this.Loading += new EventHandler(action.doLoading);
            this.unit.Change += new EventHandler(action.doonchange);
            // doShowDetail and DoShowDetail differ only in case, and C# treats them as separate
            // methods. The grid's NonNextLayerDoubleClick goes to the first, and the button click
            // goes to the second.
            this.grid.NonNextLayerDoubleClick += new EventHandler(action.doShowDetail);
            // RowRendering passes DataGridRowRenderingEventArgs to doRowRendering as rows are
            // drawn.
            this.grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(action.doRowRendering);
            this.btnShowDetail.Click += new EventHandler(action.DoShowDetail);
        }
    }
}
