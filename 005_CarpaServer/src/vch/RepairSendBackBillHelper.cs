/*
 * Creates, loads and saves bills of type 170 for RepairSendBackBillService. NewBill starts a
 * type-170 goods bill and copies the account currency fields onto it. LoadBill reads the repair
 * bill index, the attachment flag and the send-back details. SaveBill passes the bill to a new
 * PassWxSendBack and returns its result list.
 */
using System;
using System.Collections.Generic;

using Galbenia.Web.Script;
using CarpaServer;
using CarpaServer.AC;

namespace CarpaServer.Vch
{
    public class RepairSendBackBillHelper : GoodsBillHelper
    {
        public RepairSendBackBillHelper(DbHelper dbHelper) : base(dbHelper)
        {
        }

        /// <summary>
        /// 获取币别
        /// </summary>
        /// <returns></returns>
        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject ih = VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return ih;
        }

        public override IHashObject NewBill()
        {
            IHashObject icur = GetSysBaseAccountCurrency();
            IHashObject bill = BillUtils.NewGoodsBill(dbHelper, 170);
            icur.CopyTo(bill);
            return bill;
        }

        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject bill = RepairBillUtils.LoadRepairBillIndex(dbHelper, billnumberId);

            // A missing bill index returns null before any attachment or detail lookup.
            if (bill == null)
            {
                return null;
            }
            bill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 170);
            RepairBillUtils.LoadSendBackBillDetail(dbHelper, bill);
            return bill;
        }

        public override IHashObjectList SaveBill(IHashObject bill)
        {
            PassWxSendBack pvm = new PassWxSendBack();
            return pvm.Pass(bill);
        }
    }
}
