/*
 * Binds a detail query form to its action. The filter editors, the ifshowred check box, the grid
 * and btnBill are stored in internal fields. A local numbered button triggers doStat, and the
 * grid's row rendering is routed to doRowRendering.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.SaleSystem
{
    public class UQryBPEKSaleOrderPforDetailForm : Form
    {
        #region InitializeAction Method

        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit Branch;
        internal XWSelectorEdit sKtype;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit sBtype;
        internal CheckBox ifshowred;
        internal XWGrid grid;
        internal Button btnBill;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            startdate = GetControl<DateEdit>("startdate");
            enddate = GetControl<DateEdit>("enddate");
            Branch = GetControl<XWSelectorEdit>("Branch");
            sKtype = GetControl<XWSelectorEdit>("sKtype");
            Employee = GetControl<XWSelectorEdit>("Employee");
            sBtype = GetControl<XWSelectorEdit>("sBtype");
            ifshowred = GetControl<CheckBox>("ifshowred");
            Button doStat = GetControl<Button>("__button1");
            grid = GetControl<XWGrid>("grid");
            btnBill = GetControl<Button>("btnBill");
            UQryBPEKSaleOrderPforDetailAction action = (UQryBPEKSaleOrderPforDetailAction)Action;
            doStat.Click += new EventHandler(action.doStat);
            // Double-clicking a row and clicking btnBill both call doShowBill. That handler
            // therefore receives either the grid or the button as sender.
            grid.RowDoubleClick += new EventHandler(action.doShowBill);
            // RowRendering uses the generic EventHandler with DataGridRowRenderingEventArgs, so
            // doRowRendering must accept that argument type rather than plain EventArgs.
            grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(action.doRowRendering);
            btnBill.Click += new EventHandler(action.doShowBill);
        }
        #endregion
    }
}
