/*
 * Wires a grid-and-print form to EmployeeIncExpDetailBaseAction: it fetches the grid, print
 * button, spacer and one unnamed button by name, then routes the form's Loading event and two user
 * triggers to the action.
 */
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using System.Windows.Browser;
using System;
using System.Windows.Ink;
using System.Windows.Media.Animation;
namespace CarpaClient.Account
{
    public class EmployeeIncExpDetailBaseForm : Form
    {
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        protected override void InitializeAction()
        {
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            EmployeeIncExpDetailBaseAction action=(EmployeeIncExpDetailBaseAction) this.Action;
			// DoLoading runs each time the form raises Loading after this subscription; row
			// double-click and the unnamed button both go to doShowBill.
			this.Loading += new System.EventHandler(action.DoLoading);
			this.grid.RowDoubleClick += new System.EventHandler(action.doShowBill);
			button1.Click += new System.EventHandler(action.doShowBill);
        }
    }
}
