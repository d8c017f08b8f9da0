/*
 * Binds a detail report form to a PTypeGiveMeDetailAction. The grid's double-click and the
 * copyBill button both call doShowBill, hovering over a row calls doRowMouseEnter, and
 * AfterDataBind calls doAfterDataBind each time the grid raises it.
 */
using Carpa;
using Galbenia.Windows.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
namespace CarpaClient.GiveBill
{
    public class PTypeGiveMeDetailForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.Label startdate;
        internal Galbenia.Windows.Controls.Label enddate;
        internal CarpaClient.Controls.RFGrid grid;
        /// <summary>
        /// btnPrint and printPannel are looked up but get no handler here.
        /// </summary>
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.HSpacer printPannel;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.startdate = base.GetControl<Galbenia.Windows.Controls.Label>("startdate");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.Label>("enddate");
            this.grid = base.GetControl<CarpaClient.Controls.RFGrid>("grid");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            Galbenia.Windows.Controls.Button copyBill = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");

            PTypeGiveMeDetailAction _action = ((PTypeGiveMeDetailAction)(this.Action));

            this.grid.RowDoubleClick += _action.doShowBill;
            this.grid.RowMouseEnter += _action.doRowMouseEnter;
            // Unlike the other grids here, this one also hooks AfterDataBind, and the form has no
            // Loading or Loaded handler.
            this.grid.AfterDataBind += _action.doAfterDataBind;
            copyBill.Click += _action.doShowBill;
        }
    }
}
