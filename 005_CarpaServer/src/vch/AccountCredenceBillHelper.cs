/*
 * Supplies new, loaded and saved account credence bills, bill type 159, to the money bill
 * framework it derives from. NewBill and LoadBill build bill hashes through BillUtils using the
 * helper's dbHelper. SaveBill hands the bill to PassAchAccountCredence and returns its result
 * list.
 */
using System;
using System.Collections.Generic;

using Galbenia.Web.Ajax;
using Galbenia.Web;
using Galbenia.Web.Script;
using CarpaServer;

namespace CarpaServer.Vch
{
    public class AccountCredenceBillHelper : MoneyBillHelper
    {
        public AccountCredenceBillHelper(DbHelper dbHelper) : base(dbHelper) { }
        private IHashObject GetSysBaseAccountCurrency()
        {

            IHashObject result = CarpaServer.AC.VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return result;
        }
        public override IHashObject NewBill()
        {
            // The system base account currency fields are copied onto the fresh bill after it is
            // created.
            IHashObject acfldset = GetSysBaseAccountCurrency();
            IHashObject ret = BillUtils.NewMoneyBill(dbHelper, 159);
            acfldset.CopyTo(ret);
            return ret;
        }
        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject ret = BillUtils.LoadBillIndex(dbHelper, billnumberId);
            // A missing bill index yields null, and no attachment flag or details are loaded.
            if (ret == null)
                return null;
            // The attachment check uses the same type number, 159, as NewBill.
            ret["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 159);
            BillUtils.LoadAccoutCredenceBill(dbHelper, ret,"AccountCredence");
            return ret;
        }
        public override IHashObjectList SaveBill(IHashObject bill)
        {
            PassAchAccountCredence command = new PassAchAccountCredence();
            return command.Pass(bill);
        }
    }
}
