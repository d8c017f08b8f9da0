/*
 * Binds three text labels and a grid to fields. It then routes the Enter key on a grid row to
 * doRowEnterPress and the single button's click to doOk on a
 * GoodsNearOutDateSpecialPriceShowAction.
 */
namespace CarpaClient.PromoForBill
{
	using System;
	using System.Windows;
	using Galbenia.Windows.Controls;
	
	public class GoodsNearOutDateSpecialPriceShowForm : Form
	{
		internal TextLabel BillCode;
		internal TextLabel FullName;
		internal TextLabel ReachCondition;
		internal XWGrid grid;

		protected override void InitializeAction()
		{
			this.BillCode = this.GetControl<TextLabel>("BillCode");
			this.FullName = this.GetControl<TextLabel>("FullName");
			this.ReachCondition = this.GetControl<TextLabel>("ReachCondition");
			this.grid = this.GetControl<XWGrid>("grid");
			// The button is kept only as a local because nothing beyond attaching doOk needs it.
			Button __button1 = this.GetControl<Button>("__button1");

            GoodsNearOutDateSpecialPriceShowAction action = (GoodsNearOutDateSpecialPriceShowAction)this.Action;
			this.grid.RowEnterPress += action.doRowEnterPress;
			__button1.Click += action.doOk;
		}
	}
}
