/*
 * Supplies the sale-bill operations that a goods-bill service calls. It builds a new sale bill
 * stamped with the account-set and currency values, and loads a saved bill with its details, VIP
 * data and uncompleted quantities. It saves by handing the bill to PassVchSale, and it loads order
 * bills as the starting point of a sale. Every method reads through the DbHelper given to the
 * constructor, so the caller owns that connection and must keep it open while these methods run.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 销售单据帮助类
    /// </summary>
    public class SaleBillHelper:GoodsBillHelper
    {
        #region 构造
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper"></param>
        public SaleBillHelper(DbHelper dbHelper)
            : base(dbHelper)
        { 
        }
        #endregion


        /// <summary>
        /// 获取账套及币别（币别代码不为空）
        /// </summary>
        /// <returns></returns>
        public IHashObject GetSysBaseAccountCurrency()
        {

            IHashObject sysrowcid = CarpaServer.AC.VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return sysrowcid;
        }

        #region 实现基类
        /// <summary>
        /// 创建新单
        /// </summary>
        /// <returns></returns>
        public override IHashObject NewBill()
        {
            IHashObject sysrowcid = GetSysBaseAccountCurrency();
            IHashObject form = BillUtils.NewGoodsBill(dbHelper, (int)CarpaServer.Common.BillType.SALE_VCHTYPE);
            // The account-set and currency fields are copied onto the freshly built form, so a new
            // sale bill starts with them already filled; the form, not sysrowcid, is what the
            // caller receives.
            sysrowcid.CopyTo(form);
            return form;
        }

        /// <summary>
        /// 读取单据
        /// </summary>
        /// <param name="billnumberId">需要读取的单据号</param>
        /// <returns>IHashObject</returns>
        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject bill = BillUtils.LoadBillIndex(dbHelper, billnumberId);
            // A missing bill index returns null before any detail loading, so callers must test
            // for null.
            if (bill == null) return null;
            BillUtils.LoadBuySaleBillDetails(dbHelper, bill, "SaleBill", "3");
            BillUtils.LoadVipData(dbHelper, bill);
            BillUtils.LoadNoCompleteQty(dbHelper, bill);

            // Without the cost-price-check right, both the bill and every detail row get
            // nocostlimit = true. This relies on the detail loader having put a list under
            // "details"; if it did not, the Count call fails.
            if (!Limit.LIMIT_CHECKCOSTPRICE)
            {
                bill["nocostlimit"] = true;
                HashObjectList details = (HashObjectList)bill["details"];
                for (int i = 0; i < details.Count; i++)
                {
                    details[i]["nocostlimit"] = true;
                }
            }
            return bill;
        }

        /// <summary>
        /// 保存单据
        /// </summary>
        /// <param name="bill">单据信息</param>
        /// <returns></returns>
        public override IHashObjectList SaveBill(IHashObject bill)
        {
            // Saving is handed entirely to PassVchSale, and its result list of messages goes back
            // unchanged.
            PassVchSale passVch = new PassVchSale();
            IHashObjectList resultMessages = passVch.Pass(bill);
            return resultMessages;
        }
        #endregion

        /// <summary>
        /// 从订单里载入数据
        /// </summary>
        /// <param name="orderBillnumberId"></param>
        /// <param name="orderIds"></param>
        /// <returns></returns>
        public IHashObject LoadOrderBill(int orderBillnumberId, string orderIds)
        {
            IHashObject bill = BillUtils.LoadOrderIndex(dbHelper, orderBillnumberId);
            if (bill == null) return null;
            BillUtils.LoadOrderBillDetails(dbHelper, bill, orderIds);
            // Unlike LoadBill, this checks for the "details" key, so an order without a detail
            // list comes back without unit conversion. Otherwise each row passes through
            // ChangeAssistantUnit.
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
