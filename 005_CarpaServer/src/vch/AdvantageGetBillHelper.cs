/*
 * Supplies new, loaded and saved advantage bills, bill type 150, to the goods bill framework.
 * NewBill starts a goods bill and copies the base account currency fields onto it. LoadBill uses
 * the advantage-specific index and detail loaders, and SaveBill passes the bill to
 * PassOchAdvantage.
 */
using System;
using System.Collections.Generic;

using Galbenia.Web.Ajax;
using Galbenia.Web;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    public class AdvantageGetBillHelper : GoodsBillHelper
    {
        public AdvantageGetBillHelper(DbHelper dbHelper) : base(dbHelper) { }
        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject result = AC.VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            
            return result;

        }
        public override IHashObject NewBill()
        {
            IHashObject acfldset = GetSysBaseAccountCurrency();
            IHashObject ret = BillUtils.NewGoodsBill(dbHelper, 150);
            acfldset.CopyTo(ret);
            return ret;
        }

        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject ret = BillUtils.LoadAdvantageBillIndex(dbHelper, billnumberId);
            // A missing bill index returns null before the attachment flag or details are read.
            if (ret == null)
                return null;
            ret["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 150);
            BillUtils.LoadAdvantageBillDetails(dbHelper, ret);
            return ret;
        }

        public override IHashObjectList SaveBill(IHashObject bill)
        {
            PassOchAdvantage command = new PassOchAdvantage();
            return command.Pass(bill);
        }
    }
}
