/*
 * Connects a report grid, a print button and three buttons to Js_SaleListReportBASEAction. Form
 * Loading runs DoLoading, a row double-click or __button1 runs doShowBill, __button2 runs doSort
 * and __button3 runs doExplain.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Account
{
    public class Js_SaleListReportBASEForm : Form
    {
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;

        public Js_SaleListReportBASEForm()
        {
        }

        protected override void InitializeAction()
        {
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.printPannel = this.GetControl<HSpacer>("printPannel");
            Button __button1 = this.GetControl<Button>("__button1");
            Button __button2 = this.GetControl<Button>("__button2");
            Button __button3 = this.GetControl<Button>("__button3");

            Js_SaleListReportBASEAction action = (Js_SaleListReportBASEAction)this.Action;
            this.Loading += new EventHandler(action.DoLoading);
            this.grid.RowDoubleClick += new EventHandler(action.doShowBill);
            // The target here is the action's RowMouseEnter, not a doRowMouseEnter as on other
            // forms, and each method named must exist on this action type for the file to compile.
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.RowMouseEnter);
            __button1.Click += new EventHandler(action.doShowBill);
            __button2.Click += new EventHandler(action.doSort);
            __button3.Click += new EventHandler(action.doExplain);
        }
    }
}
