/*
 * Runs the goods-exchange options dialog, copying each checkbox state into the BillModel of the
 * bill page passed in through the page parameters. Initialize must run before the handlers,
 * because every handler writes one flag through the bill field.
 */
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Bill;
using CarpaServer.Bill.RetailBill.Proxy;

namespace CarpaClient.Bill.RetailBill
{
	/// <summary>
	/// 商品换货Action
	/// </summary>
	public class RetailChangeGoodsAction : PageAction<RetailChangeGoodsForm, RetailChangeGoodsServiceProxy>
	{
		/// <summary>
		/// This is set in Initialize from the "bill" page parameter. Each check handler
		/// dereferences it.
		/// </summary>
		public IBillBasePage bill;

		///<summary>
		///初如化
		///</summary>
		public override void Initialize()
		{
			base.Initialize();
			// If no "bill" parameter is supplied, the handlers below have no model to write to.
			bill = Form.PageParams.GetValue<IBillBasePage>("bill");
		}
		
		/// <summary>
		/// 换出退回原购入单价的商品
		/// </summary>
		internal void DORTBBuyPriceNameCheckState(object sender, System.EventArgs e)
		{
			bill.BillModel.RTBBuyPrice = Form.RTBBuyPriceNameCheckState.IsChecked;
		}
		
		/// <summary>
		/// 换出实际卖出的价格
		/// </summary>
		internal void DORTBDealPriceNameCheckState(object sender, System.EventArgs e)
		{
			bill.BillModel.RTBDealPrice = Form.RTBDealPriceNameCheckState.IsChecked;
		}
		/// <summary>
		/// 换出退回钱柜
		/// </summary>
		internal void DORTBMoneyBoxNameCheckState(object sender, System.EventArgs e)
		{
			bill.BillModel.RTBMoneyBox = Form.RTBMoneyBoxNameCheckState.IsChecked;
		}
		/// <summary>
		/// 换入商品按促销价
		/// </summary>
		internal void DOInDiscountNameCheckState(object sender, System.EventArgs e)
		{
			bill.BillModel.InDiscount = Form.InDiscountNameCheckState.IsChecked;
		}
		/// <summary>
		/// 换入商品按档次折扣
		/// </summary>
		internal void DOInSaleRateNameCheckState(object sender, System.EventArgs e)
		{
			bill.BillModel.InSaleRate = Form.InSaleRateNameCheckState.IsChecked;
		}

		public RetailChangeGoodsAction(RetailChangeGoodsForm form) : base(form)
		{
		}
		protected override RetailChangeGoodsForm CreateForm()
		{
			// The form layout is loaded from the gaml resource path, not built in code.
			return GamlReader.LoadForm<RetailChangeGoodsForm>("Bill/RetailBill/RetailChangeGoods.gaml");
		}
	}
}
