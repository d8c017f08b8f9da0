/*
 * Builds, loads and saves the cash expense bill (type 158). NewBill merges the system base account
 * currency into a new money bill, LoadBill adds the attachment flag and money bill details to the
 * loaded index, and SaveBill passes the bill to PassAchMoneyBill.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
	public class CashExpenseBillHelper : MoneyBillHelper
	{
		public CashExpenseBillHelper(DbHelper dbHelper)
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
			// 158 is the cash expense bill type, matching the authority key in
			// CashExpenseBillService.
			var bill = BillUtils.NewMoneyBill(dbHelper, 158);
			billNew.CopyTo(bill);
			return bill;
		}
		public override IHashObject LoadBill(int billnumberId)
		{
			var bill = BillUtils.LoadBillIndex(dbHelper, billnumberId);
			// An unknown bill id returns null before any details are read.
			if (bill == null)
				return null;
			bill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 158);
			// Details are loaded onto the same bill object that was read from the index.
			BillUtils.LoadMoneyBill(dbHelper, bill, "moneybill");
			return bill;
		}

		public override IHashObjectList SaveBill(IHashObject bill)
		{
			var passSaveNMoney = new PassAchMoneyBill();
			return passSaveNMoney.Pass(bill);
		}
	}
}
