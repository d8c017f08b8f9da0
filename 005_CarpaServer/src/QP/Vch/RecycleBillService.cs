/*
 * Serves the recycle bill page. Initialize puts the recycle state list into the page context.
 * CreateBillHelper gives the goods-bill service a RecycleBillhelper, which creates the bill with
 * the recycle-specific type number, loads its index and details, and saves through PassVchRecycle
 * instead of the generic goods-bill path.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Vch;

namespace CarpaServer.QP.Vch
{
    [NeedLogin]
    public class RecycleBillService : GoodsBillService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["recycleState"] = RepairBillUtils.GetRecycleState();
            
            CarpaServer.Service.OperatorBillAuthority billAuthority = new CarpaServer.Service.OperatorBillAuthority(UserInfo.UserID, Convert.ToString(193));
            HashObject userConfig = (HashObject)Context["UserConfig"];
            Context["UserConfig"] = userConfig;

        }

        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new RecycleBillhelper(dbHelper);
        }
    }

    public class RecycleBillhelper : GoodsBillHelper
    {
        public RecycleBillhelper(DbHelper db)
            : base(db)
        {

        }
        /// <summary>
        /// 新建回收单
        /// </summary>
        /// <returns></returns>
        public override IHashObject NewBill()
        {
            return BillUtils.NewGoodsBill(dbHelper, 180);
        }
        public override IHashObject LoadBill(int billNumberId)
        {
            // When no index row exists for the number, null is returned and no detail lines are
            // loaded.
            IHashObject indexBill = BillUtils.LoadBillIndex(dbHelper, billNumberId);
            if (indexBill == null)
                return null;

            BillUtils.LoadRecycleBillDetails(dbHelper, indexBill);
            return indexBill;
        }
        public override IHashObjectList SaveBill(IHashObject bill)
        {
            PassVchRecycle pass = new PassVchRecycle();
            // The list returned by PassVchRecycle.Pass goes back to the caller unchanged.
            return pass.Pass(bill);
        }

    }

}
