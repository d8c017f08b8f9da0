/*
 * Binds a grid, a label, a hidden field and a print button. It routes the grid's double-click and
 * hover events and three toolbar buttons to DepEmployeeArApLineAction. The hidden field, label and
 * print button are only fetched into fields, with no handlers attached here.
 */
using System;

namespace CarpaClient.Account
{
	/// <summary>
	/// 员工往来明细帐汇总 表单
	/// </summary>
	public class DepEmployeeArApLineForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.HiddenField repname;
		internal Galbenia.Windows.Controls.Label hint;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;

		protected override void InitializeAction()
        {
            repname = this.GetControl<Galbenia.Windows.Controls.HiddenField>("repname");
            hint = this.GetControl<Galbenia.Windows.Controls.Label>("hint");
            grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");

            // Row double-click and __button3 share doShowDetail, which gives a mouse path and a
            // button path to the same handler.
            grid.RowDoubleClick += new EventHandler(((DepEmployeeArApLineAction)Action).doShowDetail);
            // The hover handler receives the typed DataGridRowMouseEnterEventArgs, unlike the
            // plain EventHandler events wired here.
            grid.RowMouseEnter += new EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(((DepEmployeeArApLineAction)Action).doRowMouseEnter);
            this.GetControl<Galbenia.Windows.Controls.Button>("__button1").Click += new System.EventHandler(((DepEmployeeArApLineAction)Action).doConfig);
            this.GetControl<Galbenia.Windows.Controls.Button>("__button2").Click += new System.EventHandler(((DepEmployeeArApLineAction)Action).doFilter);
            this.GetControl<Galbenia.Windows.Controls.Button>("__button3").Click += new System.EventHandler(((DepEmployeeArApLineAction)Action).doShowDetail);

        }
    }
}
