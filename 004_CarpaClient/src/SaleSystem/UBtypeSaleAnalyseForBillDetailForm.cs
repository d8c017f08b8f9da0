/*
 * Attaches a form's controls to a UBtypeSaleAnalyseForBillDetailAction. After fetching each
 * control by name, InitializeAction routes the first button to doStat and the grid's row rendering
 * to doRowRendering. Both a row double-click and btnBill's click go to doShowBill.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Controls;
using Carpa;

namespace CarpaClient.SaleSystem
{
    public class UBtypeSaleAnalyseForBillDetailForm : Form
    {

        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit sPtype;
        internal XWSelectorEdit Branch;
        internal XWSelectorEdit sBtype;
        /// <summary>
        /// ifshowred gets no handler here, and its state is reachable only through this field.
        /// </summary>
        internal CheckBox ifshowred;
        internal XWGrid grid;
        internal Button btnBill;


        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.startdate  = this.GetControl<DateEdit>("startdate");
            this.enddate  = this.GetControl<DateEdit>("enddate");
            this.sPtype  = this.GetControl<XWSelectorEdit>("sPtype");
            this.Branch  = this.GetControl<XWSelectorEdit>("Branch");
            this.sBtype  = this.GetControl<XWSelectorEdit>("sBtype");
            this.ifshowred  = this.GetControl<CheckBox>("ifshowred");
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Button>("__button1");
            this.grid  = this.GetControl<XWGrid>("grid");
            this.btnBill  = this.GetControl<Button>("btnBill");
            UBtypeSaleAnalyseForBillDetailAction action = (UBtypeSaleAnalyseForBillDetailAction) this.Action;
button1.Click += new System.EventHandler(action.doStat);
// A double-click on a grid row and a click on btnBill both reach doShowBill, so that handler has
// to work from either entry point.
this.grid.RowDoubleClick += new System.EventHandler(action.doShowBill);
// doRowRendering receives DataGridRowRenderingEventArgs each time the grid raises RowRendering.
this.grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRowRendering);
this.btnBill.Click += new System.EventHandler(action.doShowBill);
        }

    }
}
