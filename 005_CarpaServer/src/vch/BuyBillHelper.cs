/*
 * Builds, opens and saves purchase bills of bill type 34 on top of GoodsBillHelper, all through
 * the DbHelper passed to the constructor. NewBill starts from a blank goods bill and adds the
 * system base-currency fields to it. LoadBill and LoadOrderBill read an index row, fill in its
 * detail lines, and flag header and lines with nocostlimit when cost-price checking is off.
 * SaveBill hands the bill to PassVchBuy.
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
    public class BuyBillHelper : GoodsBillHelper
    {
        /// <summary>
        /// 采购BillHelper构造
        /// </summary>
        /// <param name="dbHelper"></param>
         public BuyBillHelper(DbHelper dbHelper)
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
            IHashObject object2 = BillUtils.NewGoodsBill(this.dbHelper, 34);
            // Copies the base-currency entries into the new bill, so a fresh purchase bill starts
            // with the system currency settings.
            object1.CopyTo(object2);
            return object2;
        }

        /// <summary>
        /// 打开采购BillHelper
        /// </summary>
        /// <param name="billnumberId"></param>
        /// <returns></returns>
        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject bill = BillUtils.LoadBillIndex(this.dbHelper, billnumberId);               
            // If no index row exists, null is returned before any attachment or detail lookup
            // runs.
            if (bill == null)
                return null;
            bill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 34);
            BillUtils.LoadBuySaleBillDetails(this.dbHelper, bill, "BuyBill","3");
            // This runs after the details are loaded and works on the same bill object, so the
            // order of these two calls is kept.
            BillUtils.LoadNoCompleteQty(this.dbHelper, bill);
            // With cost-price checking off, the header and every line in bill["details"] get
            // nocostlimit = true, so both levels carry the same flag.
            if (!Limit.LIMIT_CHECKCOSTPRICE)
            {
                bill["nocostlimit"] = true;
                HashObjectList list = (HashObjectList)bill["details"];
                for (int i = 0; i < list.Count; i++)
                {
                    list[i]["nocostlimit"] = true;
                }
            }
            return bill;
        }

        /// <summary>
        /// 保存采购BillHelper
        /// </summary>
        /// <param name="bill"></param>
        /// <returns></returns>
        public override IHashObjectList SaveBill(IHashObject bill)
        {
            PassVchBuy pass = new PassVchBuy();
            return pass.Pass(bill);
        }
        /// <summary>
        /// Loads an order as the source for a purchase bill. orderIds is handed straight to
        /// LoadOrderBillDetails to choose which order lines come back.
        /// </summary>
        public IHashObject LoadOrderBill(int orderBillnumberId,string orderIds)
        {
            IHashObject bill = BillUtils.LoadOrderIndex(this.dbHelper, orderBillnumberId);
            if (bill == null)
                return null;
            BillUtils.LoadOrderBillDetails(this.dbHelper, bill, orderIds);
            if (!Limit.LIMIT_CHECKCOSTPRICE)
            {
                bill["nocostlimit"] = true;
                HashObjectList list = (HashObjectList)bill["details"];
                for (int i = 0; i < list.Count; i++)
                {
                    list[i]["nocostlimit"] = true;
                }
            }
            // Unlike LoadBill, each loaded order line also goes through ChangeAssistantUnit before
            // the bill is returned.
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
