/*
 * Looks up the grid, print button and print panel of the department sale list report form. It then
 * sends the grid's row events and one button's Click to a Js_DepartmentSaleListReportBASEAction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Account
{
    public class Js_DepartmentSaleListReportBASEForm : Form
    {
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.HSpacer printPannel;

        protected override void InitializeAction()
        {
            this.grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.printPannel = GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            Galbenia.Windows.Controls.Button button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // Double-clicking a grid row and clicking button1 both call doShowBill, so those two
            // entry points run the same code.
            grid.RowDoubleClick += (this.grid.Action as Js_DepartmentSaleListReportBASEAction).doShowBill;
            this.grid.RowMouseEnter += (this.grid.Action as Js_DepartmentSaleListReportBASEAction).doRowMouseEnter;
            button1.Click += (button1.Action as Js_DepartmentSaleListReportBASEAction).doShowBill;
        }
    }
}
