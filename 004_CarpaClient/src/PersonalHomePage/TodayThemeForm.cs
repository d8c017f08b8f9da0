/*
 * Binds the oaGrid grid, the only control looked up, and passes its row double-clicks to
 * TodayThemeAction.DoRowDoubleClick.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.PersonalHomePage
{
	/// <summary>
	/// 待处理事项
	/// </summary>
	public class TodayThemeForm : Form
	{
		internal XWGrid oaGrid;

		#region ctor & load event 窗体工作逻辑的入口。

		protected override void InitializeAction()
		{
			this.oaGrid = this.GetControl<XWGrid>("oaGrid");

            this.oaGrid.RowDoubleClick += new EventHandler(((TodayThemeAction)this.Action).DoRowDoubleClick);
		}
		#endregion


	}
}
