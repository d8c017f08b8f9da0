/*
 * Bill helper for other-outbound goods bills, bill type 202. A new bill starts from the goods-bill
 * template with the system base account currency copied onto it. Loading reads the header and
 * details and sets the attached-file flag. When the cost-price permission is off, it marks the
 * header and every detail with nocostlimit. Saving goes through PassVchOtherOutBill.
 */
using System;
using System.Collections.Generic;
using CarpaServer.Vch;
using Galbenia.Web.Script;
using CarpaServer.AC;

namespace CarpaServer.OtherInOutBill
{
    public class OtherOutBillHelper : GoodsBillHelper
    {
        public OtherOutBillHelper(DbHelper dbHelper)
            : base(dbHelper)
        {
            
        }

        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject obj = VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return obj;
        }

        public override IHashObject NewBill()
        {
            IHashObject sysBase = GetSysBaseAccountCurrency();
            IHashObject obj = BillUtils.NewGoodsBill(dbHelper, 202);
            sysBase.CopyTo(obj);
            return obj;
        }

        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject obj = BillUtils.LoadBillIndex(dbHelper, billnumberId);
            // Returns null when the header isn't found, before any details or flags are loaded.
            if (obj == null) return null;

            obj["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 202);
            BillUtils.LoadOtherOutBill(dbHelper, obj);
            // Runs when LIMIT_CHECKCOSTPRICE is false; every detail row gets the same flag as the
            // header.
            if (!Limit.LIMIT_CHECKCOSTPRICE)
            {
                obj["nocostlimit"] = true;
                HashObjectList items = (HashObjectList)obj["details"];
                for (int i = 0; i < items.Count; i++)
                {
                    items[i]["nocostlimit"] = true;
                }
            }
            return obj;
        }

        public override IHashObjectList SaveBill(IHashObject bill)
        {
            PassVchOtherOutBill passBill = new PassVchOtherOutBill();
            return passBill.Pass(bill);
        }


    }


}
