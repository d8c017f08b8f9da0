/*
 * Page action for the coupon out-stock bill that ties CouponOutStockBillForm to
 * CouponOutStockBillServiceProxy through PageAction; its only override of substance builds the
 * form from a GAML layout.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
	/// <summary>
	/// 出库单	/// </summary>
	public class CouponOutStockBillAction : PageAction<CouponOutStockBillForm, CouponOutStockBillServiceProxy>
	{
	
		public override void Initialize()
		{
			base.Initialize();
		}

		#region 构造函数
		public CouponOutStockBillAction(CouponOutStockBillForm form)
			:base(form)
		{
		
		}

		public CouponOutStockBillAction()
		{
		
		}
		#endregion
		/// <summary>
		/// The layout path is a literal string, so moving or renaming the .gaml file means updating
		/// it here.
		/// </summary>
		protected override CouponOutStockBillForm CreateForm()
		{
			return GamlReader.LoadForm<CouponOutStockBillForm>("Vch/CouponOutStockBill.gaml");
		}
	}
}
