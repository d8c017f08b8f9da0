/*
 * Looks up a coupon statistics list's label, grid and print spacer by name, and sends clicks of
 * the unnamed __button1 to CouponStatisticeListAction.doInput; the grid and label get no handlers.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient;

namespace CarpaClient.Coupon
{
	public class CouponStatisticeListForm : Form
	{
		internal Label stypefullname;
		internal XWGrid grid;
		internal HSpacer printPannel;

		#region ctor & load event 窗体工作逻辑的入口。

		protected override void InitializeAction()
		{
			this.stypefullname = this.GetControl<Label>("stypefullname");
			this.grid = this.GetControl<XWGrid>("grid");
			this.printPannel = this.GetControl<HSpacer>("printPannel");

            this.GetControl<Button>("__button1").Click += new EventHandler(((CouponStatisticeListAction)this.Action).doInput);
		}
		#endregion


	}
}
