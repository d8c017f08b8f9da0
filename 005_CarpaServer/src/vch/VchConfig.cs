/*
 * Holds voucher-level constants: the BillOperation enum of operation kinds, and a lazily built map
 * from voucher type code (as text) to the full name of that type's service class. Goods vouchers
 * map to GoodsBillService_N and money vouchers to MoneyBillService_N, where N is the same code. A
 * lookup by type text gives the class name for that voucher.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.Services;
using System.Data.SqlClient;
using Galbenia.Web.Script;

namespace CarpaServer.vch
{
	/// <summary>
	/// VchConfig 的摘要说明。
	/// </summary>
	public static class VchConfig
	{
		/// <summary>
		/// 收发业务操作类型 配货，退货，调配，销售收款，预收账款，其他收款，采购付款，预付账款，其他付款。
		/// </summary>
		public enum BillOperation
		{
			/// <summary>
			/// Only 配货 is set to 1, and the rest follow in order, so 退货 is 2 and 其他付款 is 9.
			/// </summary>
			配货=1,退货,调配,销售收款,预收账款,其他收款,采购付款,预付账款,其他付款
		}

		#region 单据对应数据处理类数据
        /// <summary>
        /// Stays null until VchClassType is first read.
        /// </summary>
        static HashObject _VchClassType;

        /// <summary>
        /// 单据号对应的处理类hash对象。 例如（"6","CarpaServer.vch.GoodsBillService_6"）
        /// </summary>
        public static HashObject VchClassType
        {
            get
            {
                // The map is built on the first read and the same instance is returned afterwards.
                if (_VchClassType == null)
                {
                    _VchClassType = CreateClassHash();
                }
                return _VchClassType;
            }
        }

		/// <summary>
		/// Keys are strings, so lookups must use the type's text, for example "6" rather than the
		/// integer 6. Every class name ends in its own key, as in "11" mapping to
		/// GoodsBillService_11. A new voucher type needs a line here with a matching class name.
		/// </summary>
		static HashObject CreateClassHash()
		{
			HashObject hash = new HashObject();
			hash.Add("7","CarpaServer.vch.GoodsBillService_7");
			hash.Add("34","CarpaServer.vch.GoodsBillService_34");
			hash.Add("6","CarpaServer.vch.GoodsBillService_6");//采购入库单
			hash.Add("260","CarpaServer.vch.GoodsBillService_260");//销售原币订货单
			hash.Add("8","CarpaServer.vch.GoodsBillService_8");
			hash.Add("11","CarpaServer.vch.GoodsBillService_11");//销售出库单
			hash.Add("45","CarpaServer.vch.GoodsBillService_45");//销售单
			hash.Add("24","CarpaServer.vch.GoodsBillService_24");
			hash.Add("12","CarpaServer.vch.GoodsBillService_12");//调价单
			hash.Add("100","CarpaServer.vch.GoodsBillService_100");//调价单
			hash.Add("17","CarpaServer.vch.GoodsBillService_17");//调拨单
			hash.Add("21","CarpaServer.vch.GoodsBillService_21");//盘点单
			hash.Add("150","CarpaServer.vch.GoodsBillService_150");//盘点单
			hash.Add("14","CarpaServer.vch.GoodsBillService_14");//货易换货
			hash.Add("9","CarpaServer.vch.GoodsBillService_9");//批发汇总单
			hash.Add("16","CarpaServer.vch.GoodsBillService_16");//批发出库单
			hash.Add("126","CarpaServer.vch.GoodsBillService_126");//批发出库单
			hash.Add("139","CarpaServer.vch.GoodsBillService_139");//批发出库单
			hash.Add("57","CarpaServer.vch.GoodsBillService_57");//配送单
			hash.Add("70","CarpaServer.vch.GoodsBillService_70");//配送单
			hash.Add("211","CarpaServer.vch.GoodsBillService_211");//入库调拨单
			hash.Add("212","CarpaServer.vch.GoodsBillService_212");//出库调拨单

			hash.Add("218","CarpaServer.vch.GoodsBillService_218");//调拨单
			hash.Add("230","CarpaServer.vch.GoodsBillService_230");//盘点单

			//////////////////////////////零售系统单据编号//////////////////////////////
			hash.Add("221","CarpaServer.vch.GoodsBillService_221");//采购入库单
			hash.Add("222","CarpaServer.vch.GoodsBillService_222");//采购退货单
			hash.Add("223","CarpaServer.vch.GoodsBillService_223");//卖场订货单
			hash.Add("224","CarpaServer.vch.GoodsBillService_224");//批发出库单
			hash.Add("232","CarpaServer.vch.GoodsBillService_232");//零售出库单
			hash.Add("234","CarpaServer.vch.GoodsBillService_234");//卖场退货单
			hash.Add("251","CarpaServer.vch.GoodsBillService_251");//其他出库单
			hash.Add("252","CarpaServer.vch.GoodsBillService_252");//其他入库单

			// The money-voucher entries start here; each maps to a MoneyBillService class rather
			// than a GoodsBillService one.
			hash.Add("125","CarpaServer.vch.MoneyBillService_125");//收款单
			hash.Add("35","CarpaServer.vch.MoneyBillService_35");//收款单
			hash.Add("36","CarpaServer.vch.MoneyBillService_36");//收款单
			hash.Add("93","CarpaServer.vch.MoneyBillService_93");//收款单
			hash.Add("77","CarpaServer.vch.MoneyBillService_77");//收款单
			hash.Add("4","CarpaServer.vch.MoneyBillService_4");//收款单
			hash.Add("66","CarpaServer.vch.MoneyBillService_66");//付款单
			hash.Add("116","CarpaServer.vch.MoneyBillService_116");//付款单
			hash.Add("115","CarpaServer.vch.MoneyBillService_115");//付款单
			hash.Add("128","CarpaServer.vch.MoneyBillService_128");//付款单
			hash.Add("129","CarpaServer.vch.MoneyBillService_129");//付款单
			hash.Add("78","CarpaServer.vch.MoneyBillService_78");//付款单
			hash.Add("84","CarpaServer.vch.MoneyBillService_84");//付款单
			hash.Add("85","CarpaServer.vch.MoneyBillService_85");//付款单

			//////////////////////////////零售系统单据编号//////////////////////////////
			hash.Add("253","CarpaServer.vch.MoneyBillService_253");//零售收款单
			return hash;
		}
		#endregion
	}
}
