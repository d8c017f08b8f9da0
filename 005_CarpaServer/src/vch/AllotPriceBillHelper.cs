/*
 * Builds, loads and saves the price allot bill (type 21) between two stocks. NewBill merges the
 * system base account currency into a new goods bill, LoadBill maps stored stock fields to in/out
 * names and marks cost restriction, and SaveBill hands the bill to PassVchMoveBJ.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
	/// <summary>
	/// 两个仓库间的调价单
	/// </summary>
	public class AllotPriceBillHelper : GoodsBillHelper
	{
		///<summary>
		///AllotPriceBillHelper的构造函数
		///</summary>
		public AllotPriceBillHelper(DbHelper dbHelper)
			: base(dbHelper)
		{
		}
		///<summary>
		///得到系统默认账户币种                  
		///</summary>
		private IHashObject GetSysBaseAccountCurrency()
		{
			var result = AC.VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
			return result;
		}
		public override IHashObject NewBill()
		{
			var billNew = GetSysBaseAccountCurrency();
			// 21 is the price allot bill type, the same code the service returns from GetBillType.
			var bill = BillUtils.NewGoodsBill(dbHelper, 21);
			// The currency fields are copied onto the new bill, so it opens with the default
			// account currency.
			billNew.CopyTo(bill);
			return bill;
		}

		public override IHashObject LoadBill(int billnumberId)
		{
			var bill = BillUtils.LoadBillIndex(dbHelper, billnumberId);
			// A missing bill index yields null, and no details are loaded.
			if (bill == null)
				return null;
			// ktypeid2 is the inbound stock and ktypeid the outbound, renamed here for the page.
			bill["kfullnamein"] = bill["kfullname2"];
			bill["ktypeidin"] = bill["ktypeid2"];
			bill["kfullnameout"] = bill["kfullname"];
			bill["ktypeidout"] = bill["ktypeid"];
			bill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 21);
			BillUtils.LoadBuySaleBillDetails(dbHelper, bill, "MoveBjBill", "1");
			// Without cost price permission, both the bill and every detail row carry nocostlimit.
			if (!Limit.LIMIT_CHECKCOSTPRICE)
			{
				bill["nocostlimit"] = true;
				var detail = (HashObjectList)bill["details"];
				for (int i = 0; i < detail.Count; i++)
				{
					detail[i]["nocostlimit"] = true;
				}
			}

			return bill;
		}

		public override IHashObjectList SaveBill(IHashObject bill)
		{
			var passSaveBuyOrder = new PassVchMoveBJ();
			// Saving and its checks are left to PassVchMoveBJ, whose result list is returned
			// as-is.
			return passSaveBuyOrder.Pass(bill);
		}
	}
}
