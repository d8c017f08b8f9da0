/*
 * Goods-bill helper for bill type 167. NewBill builds an empty goods bill and merges in the
 * account and currency values from VoucherBillUtils, LoadBill reads the header and lines through
 * RepairBillUtils rather than the general BillUtils loaders, and SaveBill hands the bill to
 * PassWxGetBack for checking and saving.
 */
using Galbenia.Web.Script;
using CarpaServer.AC;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 维修取回单控制器
    /// </summary>
    public class RepairGetBackBillHelper : GoodsBillHelper
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public RepairGetBackBillHelper(DbHelper dbHelper)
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
            IHashObject bill = BillUtils.NewGoodsBill(dbHelper, 167);

            ret.CopyTo(bill);
            return bill;
        }

        /// <summary>
        /// 载入指定单据
        /// </summary>
        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject bill = RepairBillUtils.LoadRepairBillIndex(this.dbHelper, billnumberId);
            // Returns null when no index row exists, before the attachment flag or lines are read.
            if (bill == null) return null;
            bill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 167);
            RepairBillUtils.LoadGetBackBillDetail(this.dbHelper, bill);
            return bill;
        }

        /// <summary>
        /// 检查并保存单据
        /// </summary>
        public override IHashObjectList SaveBill(IHashObject bill)
        {
            PassWxGetBack pass = new PassWxGetBack();
            return pass.Pass(bill);
        }
        #endregion
    }
}
