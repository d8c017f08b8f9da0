/*
 * Serves the points-exchange bill page on top of the generic goods-bill service. The service sets
 * permission and column-visibility flags in Context, names its bill type and hands bill work to
 * QP_CentChange_BillHelper. That helper builds new bills with the system account and currency
 * values, and loads saved bills with their exchange details and VIP data. It saves by passing the
 * bill to PassVchCent_Change. GetPtypeChangeCent lets the page read a product's integral value as
 * its price.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;
using CarpaServer.Service;
using CarpaServer.AC;
using CarpaServer.Vch;

namespace CarpaServer.QP.Vch
{
    /// <summary>
    /// 积分兑换页面
    /// </summary>
    [NeedLogin]
    public class QP_CentChange_BillService : GoodsBillService
    {

        public override void Initialize()
        {
            base.Initialize();
            Context["LoadAuditBill"] = Limit.LIMIT_QP_CENTCHANGE_LOAD;
            Context["VaildataSave"] = Limit.LIMIT_QP_CENTCHANGE_VCHPASS;
            // Administrators always get true; other users get the LIMIT_BILL_UPLOADFILES flag.
            Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;
            // Column rights are looked up per operator and per bill type, with the bill type
            // number passed as a string.
            OperatorBillAuthority authority = new OperatorBillAuthority(UserInfo.UserID, Convert.ToString((int)BillType.QP_CENTCHANGE_VCHTYPE));
            Context["qtyVisible"] = authority.CanShow("qty");
            Context["baseVisible"] = authority.CanShow("base");
        }

        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new QP_CentChange_BillHelper(dbHelper);
        }

        protected override int GetBillType()
        {
            return (int)BillType.QP_CENTCHANGE_VCHTYPE;
        }

        [WebMethod]
        [NeedSyncProxy]
        public IHashObject GetPtypeChangeCent(string ptypeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@typeid", ptypeid);
                // The integral column comes back under the key price; when no product matches, the
                // method returns null rather than an empty hash.
                var list = dbHelper.Select("select integral as price from ptype where typeid=@typeid");
                if (list != null && list.Count > 0)
                {
                    return list[0];
                }
                else
                {
                    return null;
                }
            }
        }
    }

    /// <summary>
    /// 积分兑换单据类
    /// </summary>
    public class QP_CentChange_BillHelper : GoodsBillHelper
    {
        public QP_CentChange_BillHelper(DbHelper dbHelper)
            : base(dbHelper)
        {
        }

        /// <summary>
        /// 获取往来和现金科目
        /// </summary>
        /// <returns></returns>
        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject sacbjCurrency = VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return sacbjCurrency;
        }

        public override IHashObject NewBill()
        {
            IHashObject sacbjCurrency = GetSysBaseAccountCurrency();
            IHashObject bill = BillUtils.NewGoodsBill(dbHelper, (int)BillType.QP_CENTCHANGE_VCHTYPE);
            // The account and currency values are applied after NewGoodsBill, onto the freshly
            // built bill.
            sacbjCurrency.CopyTo(bill);
            return bill;
        }

        public override IHashObject LoadBill(int billNumberId)
        {
            IHashObject bill = BillUtils.LoadBillIndex(dbHelper, billNumberId);
            // A missing index row ends the load with null before any file, detail or VIP lookup is
            // made.
            if (bill == null)
                return null;
            bill["billincludefile"] = BillUtils.BillIsIncludeFile(Convert.ToString(billNumberId), (int)BillType.QP_CENTCHANGE_VCHTYPE);

            BillUtils.LoadQpCentChangeBillDetails(dbHelper, bill, "IntegralExchangeBill", "6");
            
            BillUtils.LoadVipData(dbHelper, bill);
            return bill;
        }

        public override IHashObjectList SaveBill(IHashObject bill)
        {
            PassVchCent_Change pass = new PassVchCent_Change();
            // Saving returns whatever list PassVchCent_Change.Pass produces; this helper adds no
            // checks of its own.
            return pass.Pass(bill);
        }
    }

}
