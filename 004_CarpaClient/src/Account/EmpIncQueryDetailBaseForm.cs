/*
 * Binds the grid, the print controls, a hidden sort field and three unnamed buttons of a detail
 * query form, then sends grid and button events to its action object. Row double-click and the
 * first button share one bill handler, and the other two buttons go to the sort and
 * query-condition handlers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.Account
{
    // 表单类：EmpIncQueryDetailBase
	public class EmpIncQueryDetailBaseForm : Form
	{
        /// <summary>
        /// Hidden field with no visible input; nothing in this method reads or writes its value.
        /// </summary>
        internal global::Galbenia.Windows.Controls.HiddenField sorttype;

        internal global::Galbenia.Windows.Controls.XWGrid grid;

        internal global::Galbenia.Windows.Controls.XWPrintButton btnPrint;

        internal global::Galbenia.Windows.Controls.HSpacer printPannel;

        protected override void InitializeAction()
        {
			this.sorttype = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("sorttype");
			this.grid = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
			this.btnPrint = this.GetControl<global::Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			this.printPannel = this.GetControl<global::Galbenia.Windows.Controls.HSpacer>("printPannel");
			global::Galbenia.Windows.Controls.Button btn__button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
			global::Galbenia.Windows.Controls.Button btn__button2 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button2");
			global::Galbenia.Windows.Controls.Button btn__button3 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button3");
            // Each += adds one more subscription, so if this method ran twice for the same
            // controls, each handler would fire twice per event.
            EmpIncQueryDetailBaseAction action = (EmpIncQueryDetailBaseAction)this.Action;
            this.grid.RowDoubleClick += action.doShowBill;
            this.grid.RowMouseEnter += action.doRowMouseEnter;
            btn__button1.Click += action.doShowBill;
            btn__button2.Click += action.doSort;
            btn__button3.Click += action.doQueryCond;
        }
	}
}
