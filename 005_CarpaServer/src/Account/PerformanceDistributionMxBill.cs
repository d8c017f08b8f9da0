/*
 * Grid helper that PerformanceDistributionMxBillService creates for the performance-distribution
 * detail. A new bill is an empty HashObject. SaveBill and LoadBill return null, so the service's
 * own methods read and write the distribution rows.
 */
using Galbenia.Web.Script;

namespace CarpaServer.Account
{

    /// <summary>
    /// 精细化管理 业绩分配 明细单
    /// </summary>
    public class PerformanceDistributionMxBill : QP.GridModelHelper
    {
        public PerformanceDistributionMxBill(DbHelper dbHelper)
            : base(dbHelper)
        {
        }

        public override IHashObject NewBill()
        {
            return GetNewBill();
        }

        //保存单据数据，可返回一个用于刷新的单据对象
        public override IHashObjectList SaveBill(IHashObject bill)
        {
            return null;
        }

        //根据一个内码，查找出一张单据
        public override IHashObject LoadBill(string strBillNumberID)
        {
            IHashObject newBill = null;            
            return newBill;
        }

        private HashObject GetNewBill()
        {
            HashObject newBill = new HashObject();

            return newBill;
        }
    }
}
