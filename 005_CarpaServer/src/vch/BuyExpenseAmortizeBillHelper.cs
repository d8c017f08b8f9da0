/*
 * Bill helper for the expense-sharing bill. NewBill builds a blank money bill for code 205 and
 * adds the system base-currency fields. LoadBill reads the bill index, then attaches attachment,
 * shared-fee and source details to the same object. SaveBill hands the bill to
 * PassVchBuyExpenseAmortize. The reads use the DbHelper given to the constructor.
 */
using System;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 进销费用分摊单助理类
    /// </summary>
    public class BuyExpenseAmortizeBillHelper : MoneyBillHelper
    {
        /// <summary>
        /// 初始化进销费用分摊单辅助类
        /// </summary>
        /// <param name="dbHelper"></param>
        public BuyExpenseAmortizeBillHelper(DbHelper dbHelper)
            : base(dbHelper)
        {
        }

        /// <summary>
        /// 获取基本币别信息
        /// </summary>
        /// <returns></returns>
        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject data = AC.VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return data;
        }

        /// <summary>
        /// 新建一张空白单据
        /// </summary>
        /// <returns></returns>
        public override IHashObject NewBill()
        {
            IHashObject obj = GetSysBaseAccountCurrency();
            IHashObject result = BillUtils.NewMoneyBill(dbHelper, 205);
            // Currency fields are copied from obj into the new bill, not the other way round.
            // sharemode is then fixed to 1.
            obj.CopyTo(result);
            result["sharemode"] = 1;
            return result;
        }

        /// <summary>
        /// 读取单据
        /// </summary>
        /// <param name="billnumberId"></param>
        /// <returns></returns>
        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject obj = BillUtils.LoadBillIndex(dbHelper, billnumberId);
            // A missing index row ends the load with null before any detail reads. Otherwise
            // LoadShareFee and LoadShareSource add further keys to obj.
            if (obj == null) return null;
            //读取附件
            obj["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 205);
            //读取费用分摊单里面的信息
            BillUtils.LoadShareFee(dbHelper, obj);
            //读取单据来源信息
            BillUtils.LoadShareSource(dbHelper, obj);

            return obj;
        }

        /// <summary>
        /// 存储单据
        /// </summary>
        /// <param name="bill"></param>
        /// <returns></returns>
        public override IHashObjectList SaveBill(IHashObject bill)
        {
            PassVchBuyExpenseAmortize pass = new PassVchBuyExpenseAmortize();
            // SaveBill does not pass dbHelper. The bill goes straight to a new
            // PassVchBuyExpenseAmortize, and that object's list is returned as is.
            return pass.Pass(bill);
        }
    }
}
