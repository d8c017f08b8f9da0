/*
 * Creates, opens and saves purchase orders of bill type 301 through the DbHelper passed to the
 * constructor. NewBill adds the base-currency fields to a blank goods bill. LoadBill reads the
 * order index, attachment and state flags, details and custom data, flags lines nocostlimit when
 * cost checking is off, and runs each line through ChangeAssistantUnit. SaveBill passes the order
 * to PassVchOrderBill.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer;
using CarpaServer.AC;
using CarpaServer.Base;
using CarpaServer.Service;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 采购BillHelper
    /// </summary>
    public class BuyOrderBillHelper : GoodsBillHelper
    {
        /// <summary>
        /// 采购BillHelper构造
        /// </summary>
        /// <param name="dbHelper"></param>
         public BuyOrderBillHelper(DbHelper dbHelper)
            : base(dbHelper)
        { 
        }

        /// <summary>
        /// 获取系统本位币账户币种
        /// </summary>
        /// <returns></returns>
        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject object1 = VoucherBillUtils.GetSysBaseAccountCurrency(this.dbHelper);
            return object1;
        }

        #region IBillHelper 成员

        /// <summary>
        /// 新建采购BillHelper
        /// </summary>
        /// <returns></returns>
        public override IHashObject NewBill()
        {
            IHashObject object1 = GetSysBaseAccountCurrency();
            IHashObject object2 = BillUtils.NewGoodsBill(this.dbHelper, 301);
            // Copies the base-currency entries into the new order, so it starts with the system
            // currency settings.
            object1.CopyTo(object2);
            return object2;
        }

        /// <summary>
        /// 保存采购BillHelper
        /// </summary>
        /// <param name="bill"></param>
        /// <returns></returns>
        public override IHashObjectList SaveBill(IHashObject bill)
        {
            PassVchOrderBill pass = new PassVchOrderBill();
            return pass.Pass(bill);
        }

        /// <summary>
        /// 打开采购订单
        /// </summary>
        /// <param name="orderBillnumberId"></param>
        /// <returns></returns>
        public override IHashObject LoadBill(int orderBillnumberId)
        {
            IHashObject bill = BillUtils.OrderLoadOrderIndex(this.dbHelper, orderBillnumberId);
            // If no order index row exists, null is returned before any state, detail or
            // custom-data lookup.
            if (bill == null)
                return null;
            bill["billincludefile"] = BillUtils.BillIsIncludeFile(orderBillnumberId.ToString(), 301);
            // The attachment flag and the bill state are both looked up by the order id as a
            // string together with type 301.
            bill["billstate"] = BillUtils.GetBillState(orderBillnumberId.ToString(), 301);
            BillUtils.OrderLoadDetails(this.dbHelper, bill, orderBillnumberId);

            //自定义
            BillUtils.GetCustomData(dbHelper, bill);
            // Custom header and detail data are read after OrderLoadDetails and are added to the
            // same bill object.
            BillUtils.GetCustomDataDetails(dbHelper, bill);

            // With cost-price checking off, both the header and every line in bill["details"] are
            // marked nocostlimit = true.
            if (!Limit.LIMIT_CHECKCOSTPRICE)
            {
                bill["nocostlimit"] = true;
                HashObjectList list = (HashObjectList)bill["details"];
                for (int i = 0; i < list.Count; i++)
                {
                    list[i]["nocostlimit"] = true;
                }
            }
            // Each detail line goes through ChangeAssistantUnit after the cost flags are set.
            if (bill.ContainsKey("details"))
            {
                HashObjectList details = (HashObjectList)bill["details"];
                for (int i = 0; i < details.Count; i++)
                    BillUtils.ChangeAssistantUnit(details[i]);
            }
            return bill;
        }

        #endregion
    }
}
