/*
 * Binds the bill code, name, grid, discount checkbox, total and Dis labels, then wires the grid's
 * Enter key press and an OK button to the form's BuyOverDiscountShowAction.
 */
using Galbenia.Windows.Controls;
using SelneFen.PromoForBill;

namespace CarpaClient.PromoForBill
{
	/// <summary>
	/// 购满优惠单
	/// </summary>
	public class BuyOverDiscountShowForm : Form
	{
		internal TextLabel BillCode;
		internal TextLabel FullName;
		internal XWGrid grid;
		internal CheckBox usediscount;
		internal TextLabel TotalMoney;
		internal TextLabel Dis;

		protected override void InitializeAction()
		{
			this.BillCode = this.GetControl<TextLabel>("BillCode");
			this.FullName = this.GetControl<TextLabel>("FullName");
			this.grid = this.GetControl<XWGrid>("grid");
			this.usediscount = this.GetControl<CheckBox>("usediscount");
			this.TotalMoney = this.GetControl<TextLabel>("TotalMoney");
			this.Dis = this.GetControl<TextLabel>("Dis");
			//添加事件
			var action = (BuyOverDiscountShowAction)this.Action;
			// Pressing Enter on a grid row goes to doRowEnterPress, which is a separate handler
			// from the OK button's doOk.
			this.grid.RowEnterPress += action.doRowEnterPress;
			var __button1 = this.GetControl<Button>("__button1");
			__button1.Click += action.doOk;
		}
	}
}
