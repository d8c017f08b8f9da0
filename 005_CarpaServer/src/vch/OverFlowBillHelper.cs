/*
 * OverFlowBillHelper is the GoodsBillHelper that OverFlowBillService creates. NewBill builds a
 * bill through BillUtils.NewGoodsBill with bill type 14 and copies the base account currency
 * fields onto it. LoadBill reads the index and details and, without the cost-price limit, marks
 * the bill and every detail with nocostlimit. SaveBill passes the bill to PassVchOverflow for
 * posting.
 */
using System;
using System.Collections.Generic;
using CarpaServer;
using Galbenia.Web.Script;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using CarpaServer.Vch.NewVch.Utils;
using CarpaServer.Vch;
using CarpaServer.Ptypes.Ajax.Bills;
using CarpaServer.Vch.NewVch;

namespace CarpaServer.Vch
{
    public class OverFlowBillHelper : GoodsBillHelper
    {
        public OverFlowBillHelper(DbHelper dbHelper)
            : base(dbHelper)
        {
        }

        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject rate = CarpaServer.AC.VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return rate;
        }

        override public IHashObject NewBill()
        {
            IHashObject rate = GetSysBaseAccountCurrency();
            IHashObject bill = BillUtils.NewGoodsBill(dbHelper, 14);
            rate.CopyTo(bill);
            return bill;
        }

        override public IHashObject LoadBill(int billnumberId)
        {
            IHashObject bill = BillUtils.LoadBillIndex(dbHelper, billnumberId);
            // An unknown bill number yields null rather than an exception.
            if (bill == null) return null;
            bill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 14);
            #region noCheckCostPrice
            BillUtils.LoadBuySaleBillDetails(dbHelper, bill, "OverFlowBill", "1");
            // Without the cost-price right, the flag is set on the bill and repeated on each
            // detail row, so every row carries it.
            if (!Limit.LIMIT_CHECKCOSTPRICE)
            {
                bill["nocostlimit"] = true;
                HashObjectList detailList = (HashObjectList)bill["details"];
                for (int i = 0; i < detailList.Count; i++)
                {
                    detailList[i]["nocostlimit"] = true;
                }
            }

            #endregion
            return bill;
        }

        override public IHashObjectList SaveBill(IHashObject bill)
        {
            // PassVchOverflow is built with its parameterless constructor, so this helper's
            // dbHelper is not handed to it.
            PassVchOverflow pvo= new PassVchOverflow();
            return pvo.Pass(bill);
        }
    }
}
