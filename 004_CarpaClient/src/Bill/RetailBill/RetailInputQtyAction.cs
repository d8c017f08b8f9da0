/*
 * Runs a dialog for entering the normal and gift quantities of a retail item. Initialize fills the
 * two editors from the "qty" and "pgholinqty" page parameters. DoConfirm copies the edited values
 * into the public fields for the caller to read and then closes the dialog. DoKeyDown moves focus
 * between the fields with the arrow keys.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using Galbenia.Windows.Common;
using CarpaServer.Bill.RetailBill.Proxy;

namespace CarpaClient.Bill.RetailBill
{
	/// <summary>
	/// 零售单商品录入数量输入界面调用action
	/// </summary>
	public class RetailInputQtyAction : PageAction<RetailInputQtyForm, RetailInputQtyServiceProxy>
	{

		/// <summary>
		/// These stay 0 unless DoConfirm runs, so the caller should read them only after a
		/// confirmed close.
		/// </summary>
		public decimal qty = 0;//返回正常数量
		public decimal pgqty = 0;//返回赠送数量
		public override void Initialize()
		{
			base.Initialize();
			Form.qty.Value = PageParams.GetValue<decimal>("qty");
			Form.pgqty.Value = PageParams.GetValue<decimal>("pgholinqty");
			// Only the normal-quantity editor gets the configured decimal scale. The gift editor
			// keeps its default.
			Form.qty.DecimalScale = DitDefInfo.DitQty;
        }
        /// <summary>
        /// 确认
        /// </summary>
        internal void DoConfirm(object sender, EventArgs e)
		{
			// Convert.ToDecimal turns a null editor value into 0.
			qty = Convert.ToDecimal(Form.qty.Value);
			pgqty = Convert.ToDecimal(Form.pgqty.Value);
			Form.DoOk();
		}

		/// <summary>
		/// 辅助功能:通过上下方向键来切换文本框
		/// </summary>
		internal void DoKeyDown(object sender, KeyEventArgs e)
		{
			NumberEdit tb = sender as NumberEdit;//新建时把sender转换成texbox，不要只是赋值过去，这样不能增加其他属性
			// Down moves focus from qty to pgqty to Confirm, Up moves it the other way, and Up
			// from qty wraps to Confirm. Senders with any other name are ignored.
			switch (tb.Name)
			{
				case "qty":
					if(e.Key == Key.Down)
					{
						Form.pgqty.Focus(true);
					}
					if (e.Key == Key.Up)
					{
						Form.Confirm.Focus(true);
					}
					break;
				case "pgqty":
					if(e.Key == Key.Down)
					{
						Form.Confirm.Focus(true);
					}
					if(e.Key == Key.Up)
					{
						Form.qty.Focus(true);
					}
					break;
			}
		}
		public RetailInputQtyAction(RetailInputQtyForm form)
				  : base(form)
		{
		}
		public RetailInputQtyAction()
		{
		}
		protected override RetailInputQtyForm CreateForm()
		{
			return GamlReader.LoadForm<RetailInputQtyForm>("Bill/RetailBill/RetailInputQty.gaml");
		}
	}
}
