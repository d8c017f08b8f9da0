/*
 * Binds the bill code, name, grid and discount checkbox, with no total labels, and wires Enter on
 * a grid row and the OK button to the form's GoodsNearOutDateDiscountShowAction.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.PromoForBill
{
	/// <summary>
	/// 临期优惠单
	/// </summary>
	public class GoodsNearOutDateDiscountShowForm : Form
	{
		internal TextLabel BillCode;
		internal TextLabel FullName;
		internal XWGrid grid;
		internal CheckBox usediscount;

		protected override void InitializeAction()
		{
			this.BillCode = this.GetControl<TextLabel>("BillCode");
			this.FullName = this.GetControl<TextLabel>("FullName");
			this.grid = this.GetControl<XWGrid>("grid");
			this.usediscount = this.GetControl<CheckBox>("usediscount");
			//添加事件
			var action = (GoodsNearOutDateDiscountShowAction)this.Action;
			this.grid.RowEnterPress += action.doRowEnterPress;
			var __button1 = this.GetControl<Button>("__button1");
			__button1.Click += action.doOk;
		}
	}
}
