/*
 * Connects a detail report form to StatTypePtypeCategoryDetailBaseAction. The form looks up hidden
 * fields, labels, an RFGrid, a report action and its buttons. It then forwards form loading, grid
 * rendering, double-click and mouse-enter, plus the red, show-bill, filter and bill-type buttons,
 * to the action. The grid double-click and the show-bill button both lead to doShowBill, so there
 * are two ways to open a bill with one code path.
 */
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
namespace CarpaClient.Stat
{ 
    public class StatTypePtypeCategoryDetailBaseForm : Galbenia.Windows.Controls.Form
    {   
        /// <summary>
        /// userCode, fullName and billType are hidden fields that this class only stores.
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
            // The grid type argument is CarpaClient.Controls.RFGrid, the project's own grid,
            // rather than the library's XWGrid.
            this.grid = base.GetControl<CarpaClient.Controls.RFGrid>("grid");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.tReport = base.GetControl<Galbenia.Windows.Controls.ReportAction>("tReport");
            this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            this.btnRed = base.GetControl<Galbenia.Windows.Controls.Button>("btnRed");
            this.btnShowBill = base.GetControl<Galbenia.Windows.Controls.Button>("btnShowBill");
            this.btnFilter = base.GetControl<Galbenia.Windows.Controls.Button>("btnFilter");
            this.btnBillType = base.GetControl<Galbenia.Windows.Controls.Button>("btnBillType");
        
            StatTypePtypeCategoryDetailBaseAction action = (StatTypePtypeCategoryDetailBaseAction)this.Action;
        
            this.Loading += new EventHandler(action.doLoading);
            this.grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(action.doRowRendering);
            // doShowBill is subscribed twice, here and on btnShowBill below, so it receives either
            // the grid or the button as sender.
            this.grid.RowDoubleClick += new EventHandler(action.doShowBill);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            // Each of the four command buttons maps to its own handler, with no shared logic in
            // this class.
            this.btnRed.Click += new EventHandler(action.doRed);
            this.btnShowBill.Click += new EventHandler(action.doShowBill);
            this.btnFilter.Click += new EventHandler(action.doFilter);
            this.btnBillType.Click += new EventHandler(action.doBillType);
        }
    }
}
