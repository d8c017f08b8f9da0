/*
 * Money-bill helper for bill type 93: NewBill builds an empty money bill and merges in the values
 * from VoucherBillUtils.GetSysBaseAccountCurrency, LoadBill reads the index row plus its MoneyBill
 * details and an attachment flag, and SaveBill hands the bill to PassAchMoneyBill for checking and
 * saving.
 */
using Galbenia.Web.Script;
using CarpaServer.AC;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 收入单控制器
    /// </summary>
    public class InComeBillHelper : MoneyBillHelper
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public InComeBillHelper(DbHelper dbHelper)
            : base(dbHelper) { }

        #region 扩展
        //获得账户和币别信息
        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject ret = VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return ret;
        }

        /// <summary>
        /// 创建新单据
        /// </summary>
        public override IHashObject NewBill()
        {
            IHashObject ret = GetSysBaseAccountCurrency();
            IHashObject bill = BillUtils.NewMoneyBill(dbHelper, 93);

            // Copies the account and currency values onto the new bill object, which is what the
            // caller receives.
            ret.CopyTo(bill);
            return bill;
        }
        /// <summary>
        /// 载入指定单据
        /// </summary>
        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject bill = BillUtils.LoadBillIndex(this.dbHelper, billnumberId);
            // Returns null when no index row exists, before the attachment flag or details are
            // read.
            if (bill == null) return null;
            bill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 93);
            BillUtils.LoadMoneyBill(this.dbHelper, bill, "MoneyBill");
            return bill;
        }

        /// <summary>
        /// 检查并保存单据
        /// </summary>
        public override IHashObjectList SaveBill(IHashObject bill)
        {
            Vch.PassAchMoneyBill passBill = new PassAchMoneyBill();
            return passBill.Pass(bill);
        }
        #endregion
    }
}
