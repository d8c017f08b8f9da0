/*
 * Goods-bill helper for bill type 142. NewBill builds an empty goods bill and merges in the
 * account and currency values from VoucherBillUtils, LoadBill reads the index row, an attachment
 * flag and lines from CommissionBill, and SaveBill hands the bill to PassVchCommission for
 * checking and saving.
 */
using Galbenia.Web.Script;
using CarpaServer.AC;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 委托代销退货单控制器
    /// </summary>
    public class WtBackBillHelper : GoodsBillHelper
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public WtBackBillHelper(DbHelper dbHelper)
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
            IHashObject bill = BillUtils.NewGoodsBill(dbHelper, 142);

            ret.CopyTo(bill);
            return bill;
        }

        /// <summary>
        /// 载入指定单据
        /// </summary>
        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject bill = BillUtils.LoadBillIndex(this.dbHelper, billnumberId);
            if (bill == null) return null;
            bill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 142);
            // Lines come through the buy/sale detail loader with table name CommissionBill and
            // argument "3"; LoadOldSendBill in WtBackBillService passes the same table name.
            BillUtils.LoadBuySaleBillDetails(this.dbHelper, bill, "CommissionBill", "3");
            return bill;
        }

        /// <summary>
        /// 检查并保存单据
        /// </summary>
        public override IHashObjectList SaveBill(IHashObject bill)
        {
            PassVchCommission pass = new PassVchCommission();
            return pass.Pass(bill);
        }
        #endregion
    }
}
