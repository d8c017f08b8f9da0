/*
 * Binds the log grid and two unnamed buttons to LogAction. Double-clicking a row runs
 * doShowLogDetial, and the buttons run doDelete and doFilter; the form holds only the grid
 * reference.
 */
using System;

namespace CarpaClient.Common
{
	/// <summary>
	/// 日志记录表单
	/// </summary>
	public class LogForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.XWGrid grid;

		protected override void InitializeAction()
        {
            grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");

            grid.RowDoubleClick += new EventHandler(((LogAction)Action).doShowLogDetial);
            this.GetControl<Galbenia.Windows.Controls.Button>("__button1").Click += new System.EventHandler(((LogAction)Action).doDelete);
            this.GetControl<Galbenia.Windows.Controls.Button>("__button2").Click += new System.EventHandler(((LogAction)Action).doFilter);
        }
    }
}
