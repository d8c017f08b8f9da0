/*
 * Bill helper for bill type 171. NewBill builds a goods bill of that type and copies the base
 * account currency entries onto it; LoadBill reads the index row, records whether files are
 * attached, and loads details into the same hash; SaveBill hands the bill to PassWxCall; GetErrDes
 * forwards a filter. The VoucherBillUtils, NewGoodsBill and RepairBillUtils calls get the
 * constructor's dbHelper, while BillIsIncludeFile and PassWxCall are not given it.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Script;
using Galbenia.Web;
using CarpaServer.Service;
using CarpaServer.Common;
using CarpaServer.AC;
namespace CarpaServer.Vch
{
    public class RepairCallBillHelper : GoodsBillHelper
    {
        public RepairCallBillHelper(DbHelper dbHelper)
            : base(dbHelper)
        {
        }

        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject ret = VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return ret;
        }

        public override IHashObject NewBill()
        {
            IHashObject accountCurrency = GetSysBaseAccountCurrency();

            var bill = BillUtils.NewGoodsBill(dbHelper, 171);
            accountCurrency.CopyTo(bill);

            return bill;
        }

        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject printBill = RepairBillUtils.LoadRepairBillIndex(dbHelper, billnumberId);
            // Returns null before any further lookup when no index row exists, so callers must
            // handle null.
            if (printBill == null) return null;

            printBill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 171);

            RepairBillUtils.LoadReceiveCallBillDetail(dbHelper, printBill);

            return printBill;
        }

        public override IHashObjectList SaveBill(IHashObject bill)
        {
            PassWxCall passWxCall = new PassWxCall();
            return passWxCall.Pass(bill);
        }

        public IHashObject GetErrDes(IHashObject filterStr)
        {
            return RepairBillUtils.GetErrDes(dbHelper, filterStr);
        }
    }
}
