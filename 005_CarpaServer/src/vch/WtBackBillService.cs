/*
 * Page service for bill type 142, built on GoodsBillService. After the base setup, Initialize puts
 * permission limits and per-column visibility and read-only flags from OperatorBillAuthority into
 * Context; CreateBillHelper supplies WtBackBillHelper, GetBillType reports 142, and
 * LoadOldSendBill loads lines of an earlier bill through BillUtils.LoadOldBill.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 委托代销退货单服务
    /// </summary>
    [NeedLogin]
    public class WtBackBillService : GoodsBillService
    {
        public override void Initialize()
        {
            base.Initialize();

            this.Context["LoadAuditBill"] = Limit.LIMIT_LOAD_AUDITBILL_COMMISSION_SALE_BACK_VCHTYPE;
            this.Context["VaildataSave"] = Limit.LIMIT_COMMISSION_SALE_BACK_VCHPASS;

            this.Context["BillUpFileVisible"] = !UserInfo.IsAdmin ? Limit.LIMIT_BILL_UPLOADFILES : true;

            CarpaServer.Service.OperatorBillAuthority Authority = new CarpaServer.Service.OperatorBillAuthority(UserInfo.UserID, Convert.ToString(142));
            this.Context["qtyVisible"] = Authority.CanShow("qty");
            this.Context["priceVisible"] = Authority.CanShow("price");
            this.Context["totalVisible"] = Authority.CanShow("total");
            // Tax columns show only when taxgridtype in Context is true and the authority allows
            // the column; the discount columns below follow discountgridtype the same way. Both
            // Context values must hold bool for these casts.
            this.Context["taxVisible"] = (bool)this.Context["taxgridtype"] && Authority.CanShow("tax");
            this.Context["taxpriceVisible"] = (bool)this.Context["taxgridtype"] && Authority.CanShow("taxprice");
            this.Context["taxtotalVisible"] = (bool)this.Context["taxgridtype"] && Authority.CanShow("taxtotal");
            this.Context["discountVisible"] = (bool)this.Context["discountgridtype"] && Authority.CanShow("discount");
            this.Context["discountpriceVisible"] = (bool)this.Context["discountgridtype"] && Authority.CanShow("discountprice");
            this.Context["discounttotalVisible"] = (bool)this.Context["discountgridtype"] && Authority.CanShow("discounttotal");
            this.Context["baseVisible"] = Authority.CanShow("base");

            // Read-only flags come from the authority alone, without the grid-type conditions used
            // for visibility.
            this.Context["qtyReadonly"] = Authority.CanReadonly("qty");
            this.Context["priceReadOnly"] = Authority.CanReadonly("price");
            this.Context["totalReadOnly"] = Authority.CanReadonly("total");
            this.Context["taxReadOnly"] = Authority.CanReadonly("tax");
            this.Context["taxpriceReadOnly"] = Authority.CanReadonly("taxprice");
            this.Context["taxtotalReadOnly"] = Authority.CanReadonly("taxtotal");
            this.Context["discountReadOnly"] = Authority.CanReadonly("discount");
            this.Context["discountpriceReadOnly"] = Authority.CanReadonly("discountprice");
            this.Context["discounttotalReadOnly"] = Authority.CanReadonly("discounttotal");

            this.Context["importBill"] = Limit.LIMIT_QP_EXPORTBILLDETAIL;
            // Since == binds before && and && before ?:, this is true only when the price-adjust
            // limit is granted and GridReadOnly is "0".
            this.Context["priceadjust"] = Limit.LIMIT_QP_PRICEADJUST && this.Context["GridReadOnly"].ToString() == "0" ? true : false;
        }

        /// <summary>
        /// 创建单据控制器
        /// </summary>
        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new WtBackBillHelper(dbHelper);
        }

        /// <summary>
        /// 获取单据类型
        /// </summary>
        protected override int GetBillType()
        {
            return 142;
        }

        //获取入库单号装入退货单
        [WebMethod]
        public IHashObject LoadOldSendBill(string oldBillnumberid, int billType, string ktypeid, string ids)
        {
            // The DbHelper lives only for this call; CommissionBill matches the table
            // WtBackBillHelper.LoadBill reads lines from.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return BillUtils.LoadOldBill(dbHelper, oldBillnumberid, billType, ktypeid, "CommissionBill", ids);
            }
        }
    }
}
