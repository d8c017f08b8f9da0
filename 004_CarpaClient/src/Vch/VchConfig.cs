/*
 * Maps bill type IDs, held as decimal strings, to fully qualified client class names, and defines
 * the numeric bill type IDs and business-operation codes. CreateClassHash builds the map the first
 * time VchClassType is read, and every later read returns that same HashObject. Each GoodsBill key
 * equals a VchType value, as do the MoneyBill keys 78, 84 and 85; the other MoneyBill keys have no
 * VchType member.
 */
using Carpa.Net;
using CarpaClient.Vip;
using System.Windows;
using Carpa.Collections;

namespace CarpaClient.vch
{
	public static  class VchConfig
	{

		/// <summary>
		/// Null until VchClassType is first read, then holds the table built by CreateClassHash.
		/// </summary>
		private static HashObject _VchClassType;

		public static HashObject VchClassType 
		{
			get 
			{
				// A null field means the table has not been built yet, so the first reader builds
				// it and later readers reuse it.
				if (_VchClassType == null) 
				{
					_VchClassType = CreateClassHash();
				}
				return _VchClassType;
			}

		}

		/// <summary>
		/// Keys are the ID's text form, so a lookup for VchType 采购订单 (7) uses "7" and yields
		/// "CarpaClient.vch.GoodsBill_7"; every value ends with the same ID as its key.
		/// </summary>
		private static HashObject CreateClassHash() 
		{
			HashObject obj = new HashObject();
			obj.Add("7", "CarpaClient.vch.GoodsBill_7");
			obj.Add("34", "CarpaClient.vch.GoodsBill_34");
			obj.Add("6", "CarpaClient.vch.GoodsBill_6");
			obj.Add("260", "CarpaClient.vch.GoodsBill_260");
			obj.Add("8", "CarpaClient.vch.GoodsBill_8");
			obj.Add("11", "CarpaClient.vch.GoodsBill_11");
			obj.Add("45", "CarpaClient.vch.GoodsBill_45");
			obj.Add("24", "CarpaClient.vch.GoodsBill_24");
			obj.Add("12", "CarpaClient.vch.GoodsBill_12");
			obj.Add("100", "CarpaClient.vch.GoodsBill_100");
			obj.Add("17", "CarpaClient.vch.GoodsBill_17");
			obj.Add("21", "CarpaClient.vch.GoodsBill_21");
            obj.Add("150", "CarpaClient.vch.GoodsBill_150");
			obj.Add("14", "CarpaClient.vch.GoodsBill_14");
			obj.Add("9", "CarpaClient.vch.GoodsBill_9");
			obj.Add("16", "CarpaClient.vch.GoodsBill_16");
			obj.Add("126", "CarpaClient.vch.GoodsBill_126");
            obj.Add("139", "CarpaClient.vch.GoodsBill_139");
			obj.Add("57", "CarpaClient.vch.GoodsBill_57");
			obj.Add("70", "CarpaClient.vch.GoodsBill_70");
            obj.Add("211", "CarpaClient.vch.GoodsBill_211");
            obj.Add("212", "CarpaClient.vch.GoodsBill_212");
            obj.Add("218", "CarpaClient.vch.GoodsBill_218");
            obj.Add("230", "CarpaClient.vch.GoodsBill_230");
            obj.Add("221", "CarpaClient.vch.GoodsBill_221");
            obj.Add("222", "CarpaClient.vch.GoodsBill_222");
            obj.Add("223", "CarpaClient.vch.GoodsBill_223");
            obj.Add("224", "CarpaClient.vch.GoodsBill_224");
            obj.Add("232", "CarpaClient.vch.GoodsBill_232");
            obj.Add("234", "CarpaClient.vch.GoodsBill_234");
            obj.Add("251", "CarpaClient.vch.GoodsBill_251");
            obj.Add("252", "CarpaClient.vch.GoodsBill_252");

			// From here on the values name MoneyBill classes instead of GoodsBill ones.
			obj.Add("125", "CarpaClient.vch.MoneyBill_125");
			obj.Add("35", "CarpaClient.vch.MoneyBill_35");
			obj.Add("36", "CarpaClient.vch.MoneyBill_36");
			obj.Add("93", "CarpaClient.vch.MoneyBill_93");
			obj.Add("77", "CarpaClient.vch.MoneyBill_77");
			obj.Add("4", "CarpaClient.vch.MoneyBill_4");
			obj.Add("66", "CarpaClient.vch.MoneyBill_66");
			obj.Add("116", "CarpaClient.vch.MoneyBill_116");
			obj.Add("115", "CarpaClient.vch.MoneyBill_115");


			obj.Add("128", "CarpaClient.vch.MoneyBill_128");
			obj.Add("129", "CarpaClient.vch.MoneyBill_129");

            obj.Add("78", "CarpaClient.vch.MoneyBill_78");
			obj.Add("84", "CarpaClient.vch.MoneyBill_84");
			obj.Add("85", "CarpaClient.vch.MoneyBill_85");
            obj.Add("253", "CarpaClient.vch.MoneyBill_253");

			return obj;
		}


		#region "vch相关的枚举以及方法"
		/// <summary>
		/// 单据类型ID
		/// </summary>
		public enum VchType
		{
			/// <summary>
			/// The string forms of these values are the keys used in VchClassType.
			/// </summary>
			采购订单 = 7,
			采购入库单 = 34,
			采购退货单 = 6,
            采购换货单 = 260,
			销售订单 = 8,
			批发销售单 = 11,
			批发销售退货单 = 45,
			销售退换货单 = 24,
			零售销售单 = 12,
			商场专柜零售单 = 100,
			同价调拨单 = 17,
			变价调拨单 = 21,
			明细调整单 = 150,
			报溢单 = 14,
			报损单 = 9,
			拆卸组装单 = 16,
			获赠单 = 126,
            赠送单=139,
			成本调整单 = 57,
			盘点单 = 70,
            配货申请单=211,
            变价配货单=212,
            同价配货单=218,
            配货差额调整单 = 230,
            加盟商配货订单 = 221,
            加盟商配货单_总部用 = 222,
            加盟商配货退货申请单 = 223,
            加盟商配货退货单_总部用 = 224,
            加盟商配货单_加盟商用 = 232,
            加盟商配货退货单_加盟商用 = 234,

			固定资产折旧 = 78,
			固定资产购置 = 84,
			固定资产变卖 = 85,
            其它出库单 = 251,
            其它入库单 = 252,

		}
		/// <summary>
		/// 单据业务类型
		/// </summary>
		public enum BillOperation
		{
			/// <summary>
			/// Values run from 1 to 12 without gaps or repeats, so a stored code maps back to
			/// exactly one member.
			/// </summary>
			配货 = 1,
			退货 = 2,
			调配 = 3,

			销售收款 = 4,
			预收账款 = 5,
			其他收款 = 6,

			采购付款 = 7,
			预付账款 = 8,
			其他付款 = 9,

			应收冲应收 = 10,
			应付冲应付 = 11,
			应收冲应付 = 12,
		}

		#endregion
	}




}
