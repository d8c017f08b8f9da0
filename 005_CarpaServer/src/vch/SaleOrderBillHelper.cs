/*
 * Creates, loads and saves order bills of type 300. NewBill starts a type-300 goods bill and
 * copies account currency fields onto it. SaveBill passes the bill to a new PassVchOrderBill.
 * LoadBill reads the order index, then adds the bill state, attachment flag, details and custom
 * data for both header and rows.
 */
using System;
using System.Collections.Generic;

using Galbenia.Web.Script;
using CarpaServer;
using CarpaServer.AC;

namespace CarpaServer.Vch
{
    public class SaleOrderBillHelper : GoodsBillHelper
    {
        public SaleOrderBillHelper(DbHelper dbHelper) : base(dbHelper)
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
            IHashObject bill = BillUtils.NewGoodsBill(dbHelper, 300);
            icur.CopyTo(bill);
            return bill;
        }

        public override IHashObjectList SaveBill(IHashObject bill)
        {
            PassVchOrderBill reduc = new PassVchOrderBill();
            return reduc.Pass(bill);
        }

        public override IHashObject LoadBill(int orderBillnumberId)
        {
            IHashObject bill = BillUtils.OrderLoadOrderIndex(dbHelper, orderBillnumberId);

            // A missing order index returns null before any state, detail or custom-data lookup.
            if (bill == null)
            {
                return null;
            }

            bill["billstate"] = BillUtils.GetBillState(orderBillnumberId.ToString(), 300);
            bill["billincludefile"] = BillUtils.BillIsIncludeFile(orderBillnumberId.ToString(),300);

            BillUtils.OrderLoadDetails(dbHelper, bill, orderBillnumberId);
            BillUtils.GetCustomData(dbHelper, bill);
            BillUtils.GetCustomDataDetails(dbHelper, bill);

            // Each loaded detail row goes through ChangeAssistantUnit. A bill without a details
            // key skips this step.
            if (bill.ContainsKey("details"))
            {
                HashObjectList details = (HashObjectList)bill["details"];
                for (int i = 0; i < details.Count; i++)
                    BillUtils.ChangeAssistantUnit(details[i]);
            }
            return bill;
        }

    }
}
