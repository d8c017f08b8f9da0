/*
 * Page service for bill type 167, the type RepairGetBackBillHelper uses. After the base setup,
 * Initialize adds mode and state lists from RepairBillUtils, permission limits, a smaller row
 * count and column visibility into Context; CreateBillHelper supplies RepairGetBackBillHelper, and
 * the two web methods look up a bill code and report SysData.IfValidateAccount.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 维修取回单服务
    /// </summary>
    [NeedLogin]
    public class RepairGetBackBillService : GoodsBillService
    {
        public override void Initialize()
        {
            base.Initialize();

            this.Context["RepairMode"] = RepairBillUtils.GetRepairMode();
            this.Context["State"] = RepairBillUtils.GetState();
            this.Context["VaildataSave"] = Limit.LIMIT_WX_GETBACK_BILL_VCHPASS;
            this.Context["LoadAuditBill"] = Limit.LIMIT_WX_GETBACK_BILL_LOAD;
            // Takes three off the row count already in Context, e.g. 10 becomes 7; Convert.ToInt32
            // reads a null entry as 0, giving -3.
            this.Context["DefaultRowCount"] = Convert.ToInt32(this.Context["DefaultRowCount"]) - 3;
            this.Context["BalanceProcess"] = Context["GridReadOnly"].ToString() == "1" ? true : false;
            this.Context["BillUpFileVisible"] = !UserInfo.IsAdmin ? Limit.LIMIT_BILL_UPLOADFILES : true;

            CarpaServer.Service.OperatorBillAuthority Authority = new CarpaServer.Service.OperatorBillAuthority(UserInfo.UserID, Convert.ToString(167));
            this.Context["wxtotalVisible"] = Authority.CanShow("wxtotal");
            this.Context["commentVisible"] = Authority.CanShow("comment");

        }


        /// <summary>
        /// 创建单据控制器
        /// </summary>
        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new RepairGetBackBillHelper(dbHelper);
        }
        #region 扩展

        [WebMethod, NeedSyncProxy]
        public IHashObject LoadReceiveReGetBillCode(HashObject bill)
        {
            // Opens a DbHelper just for this call and disposes it once
            // BuySaleLoadOrderReGetBillCode returns.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return BillUtils.BuySaleLoadOrderReGetBillCode(dbHelper, bill);
            }
        }

        [WebMethod, NeedSyncProxy]
        public bool IfValidateAccount()
        {
            return SysData.IfValidateAccount;
        }
        #endregion
    }
}
