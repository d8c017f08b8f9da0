/*
 * Fetches the grid, the print button, the print spacer and one unnamed button, then attaches the
 * form's Loading event and the grid and button events to its action object.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.Account
{
    // 表单类：IncExpDetailBase
	public class IncExpDetailBaseForm : Form
	{
        internal global::Galbenia.Windows.Controls.XWGrid grid;

        internal global::Galbenia.Windows.Controls.XWPrintButton btnPrint;

        internal global::Galbenia.Windows.Controls.HSpacer printPannel;

        protected override void InitializeAction()
        {
			this.grid = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
			this.btnPrint = this.GetControl<global::Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			this.printPannel = this.GetControl<global::Galbenia.Windows.Controls.HSpacer>("printPannel");
			global::Galbenia.Windows.Controls.Button btn__button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            IncExpDetailBaseAction action = (IncExpDetailBaseAction)this.Action;
            // The form's own Loading event goes to the action like the control events do; the
            // first button and row double-click share one bill handler.
            this.Loading += action.DoLoading;
            this.grid.RowDoubleClick += action.doShowBill;
            this.grid.RowMouseEnter += action.RowMouseEnter;
            btn__button1.Click += action.doShowBill;
        }
	}
}
