/*
 * Binds a detail report form to StatTypePTypeDetailBaseAction. InitializeAction stores three
 * hidden fields, two labels, an RFGrid and the print and command buttons. It then hands form
 * loading, row rendering, row double-click, row mouse-enter and four button clicks to the action.
 * A bill can be shown from either the grid or a button, and both routes end in the same doShowBill
 * handler.
 */
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
namespace CarpaClient.Stat
{ 
    public class StatTypePTypeDetailBaseForm : Galbenia.Windows.Controls.Form
    {   
        /// <summary>
        /// These hidden fields are only stored, and nothing in this class reads or writes them.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField userCode;
        internal Galbenia.Windows.Controls.HiddenField fullName;
        internal Galbenia.Windows.Controls.HiddenField billType;
        internal Galbenia.Windows.Controls.Label lblReport;
        internal Galbenia.Windows.Controls.Label lblData;
        internal CarpaClient.Controls.RFGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.ReportAction tReport;
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        internal Galbenia.Windows.Controls.Button btnRed;
        internal Galbenia.Windows.Controls.Button btnShowBill;
        internal Galbenia.Windows.Controls.Button btnFilter;
        internal Galbenia.Windows.Controls.Button btnBillType;
        protected override void InitializeAction()
        {
            this.userCode = base.GetControl<Galbenia.Windows.Controls.HiddenField>("userCode");
            this.fullName = base.GetControl<Galbenia.Windows.Controls.HiddenField>("fullName");
            this.billType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("billType");
            this.lblReport = base.GetControl<Galbenia.Windows.Controls.Label>("lblReport");
            this.lblData = base.GetControl<Galbenia.Windows.Controls.Label>("lblData");
            // The grid is fetched as CarpaClient.Controls.RFGrid, the project's own grid type, not
            // a library grid.
            this.grid = base.GetControl<CarpaClient.Controls.RFGrid>("grid");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.tReport = base.GetControl<Galbenia.Windows.Controls.ReportAction>("tReport");
            this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            this.btnRed = base.GetControl<Galbenia.Windows.Controls.Button>("btnRed");
            this.btnShowBill = base.GetControl<Galbenia.Windows.Controls.Button>("btnShowBill");
            this.btnFilter = base.GetControl<Galbenia.Windows.Controls.Button>("btnFilter");
            this.btnBillType = base.GetControl<Galbenia.Windows.Controls.Button>("btnBillType");
        
            StatTypePTypeDetailBaseAction action = (StatTypePTypeDetailBaseAction)this.Action;
        
            this.Loading += new EventHandler(action.doLoading);
            this.grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(action.doRowRendering);
            // RowDoubleClick and btnShowBill.Click share doShowBill, so that handler has to work
            // whether the sender is the grid or the button.
            this.grid.RowDoubleClick += new EventHandler(action.doShowBill);
            // RowMouseEnter delivers DataGridRowMouseEnterEventArgs to doRowMouseEnter when the
            // pointer moves onto a row.
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            this.btnRed.Click += new EventHandler(action.doRed);
            this.btnShowBill.Click += new EventHandler(action.doShowBill);
            this.btnFilter.Click += new EventHandler(action.doFilter);
            this.btnBillType.Click += new EventHandler(action.doBillType);
        }
    }
}
