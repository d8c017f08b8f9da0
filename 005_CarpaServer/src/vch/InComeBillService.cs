/*
 * Page service for the same bill type 93 that InComeBillHelper uses. After the base setup,
 * Initialize puts permission limits, upload visibility and per-column visibility from
 * OperatorBillAuthority into Context; CreateBillHelper supplies InComeBillHelper to
 * MoneyBillService, and IfValidateAccount passes SysData.IfValidateAccount to the page.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 收入单服务
    /// </summary>
    [NeedLogin]
    public class InComeBillService : MoneyBillService
    {
        public override void Initialize()
        {
            base.Initialize();

            this.Context["LoadAuditBill"] = Limit.LIMIT_LOAD_AUDITBILL_OTHER_INCOME_VCHTYPE;
            this.Context["VaildataSave"] = Limit.LIMIT_OTHER_INCOME_VCHPASS;
            // True only when GridReadOnly already in Context is the string "1".
            this.Context["BalanceProcess"] = Context["GridReadOnly"].ToString() == "1" ? true : false;
            
            // Admins always see the upload control; other users see it only with
            // LIMIT_BILL_UPLOADFILES.
            this.Context["BillUpFileVisible"] = !UserInfo.IsAdmin ? Limit.LIMIT_BILL_UPLOADFILES : true;

            CarpaServer.Service.OperatorBillAuthority Authority = new CarpaServer.Service.OperatorBillAuthority(UserInfo.UserID, Convert.ToString(93));
            this.Context["totalVisible"] = Authority.CanShow("total");
            this.Context["ntotalVisible"] = Authority.CanShow("ntotal");
            this.Context["baseVisible"] = Authority.CanShow("base");
        }

        /// <summary>
        /// 创建单据控制器
        /// </summary>
        protected override IMoneyBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new InComeBillHelper(dbHelper);
        }

        #region 扩展

        [WebMethod, NeedSyncProxy]
        public bool IfValidateAccount()
        {
            return SysData.IfValidateAccount;
        }
        #endregion
    }
}
