/*
 * Serves the upper- and lower-limit stock warning pages and the flow that turns lower-limit
 * warnings into an order. Initialize picks the titles, the warn quantity column and the print
 * permission from PageParams["mode"]: "U" selects the upper-limit page and any other value selects
 * the lower-limit page. GetVchNumber drives the order flow. It gets a voucher number, calls
 * InsertOrderMaster to create the order master, then calls CreateOrderForDownUp to fill it, and it
 * throws at the first step that fails. UpDownWarnDataSource feeds the grid through
 * UpDownWarnDataSourceHelper.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.vch;

namespace CarpaServer.Stock
{
    public class UpDownWarnService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["QtyTitle"] = "库存数量";
            // mode must be present. Any value other than "U", including lower-case "u", selects
            // the lower-limit texts.
            Context["title"] = PageParams["mode"].ToString() == "U" ? "库存商品数量上限报警" : "库存商品数量下限报警";
            Context["WarnTitle"] = PageParams["mode"].ToString() == "U" ? "库存上限" : "库存下限";
            Context["WarnQty"] = PageParams["mode"].ToString() == "U" ? "WarnUp" : "WarnDown";
            // SaveToOrderVisible is the string "true" or "false", not a bool, and it is "true"
            // only on the lower-limit page.
            Context["SaveToOrderVisible"] = PageParams["mode"].ToString() == "U" ? "false" : "true";
            Context["UpDownWarnDataSource"] = new UpDownWarnDataSource(PageParams);
            Context["iBillRowCount"] = AppUtils.CheckUserConfig("sysdata", "billrow", "0");
            Context["enablePrint"] = PageParams["mode"].ToString() == "U" ? UserLimit.KCSXBJ_DY : UserLimit.KCXXBJ_DY;
            // The save-to-order permission is taken from KCXXBJ_SCDD whatever the mode.
            Context["enableSaveToOrder"] = UserLimit.KCXXBJ_SCDD;

            IHashObject w_info = new HashObject();
            bool isJmOperator = AppUtils.UserInfo.IsJmOperator;
            string branchID = AppUtils.UserInfo.BranchID.ToString();
            w_info["ctypeid"] = isJmOperator ? branchID : "";
            w_info["cfullname"] = isJmOperator ? AppUtils.GetBaseFullName("Branch", branchID) : "";
            Context["BranchIsEnabled"] = !isJmOperator;
            Context["info"] = w_info;
            // This must come after the mode-based assignment, because it overrides it and hides
            // save-to-order for Jm operators even on the lower-limit page.
            if (isJmOperator) Context["SaveToOrderVisible"] = "false";
        }

        [WebMethod]
        public int InsertOrderMaster(string Number, string KtypeID)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                try
                {
                    // Any exception rolls the transaction back and is rethrown with its stack
                    // intact, so the caller sees the original error.
                    db.BeginTransaction();
                    db.AddParameter("Date", AppUtils.GetCruDate());
                    db.AddParameter("number", Number);
                    // The master row is written as voucher type 7, with the current date as both
                    // Date and ToDate, the current user as both etypeid and inputno, and an empty
                    // btypeid.
                    db.AddParameter("VchType", 7);
                    db.AddParameter("summary", "库存商品数量下限生成订单");
                    db.AddParameter("Comment", "");
                    db.AddParameter("btypeid", "");
                    db.AddParameter("etypeid", AppUtils.UserInfo.UserID);
                    db.AddParameter("ktypeid", KtypeID);
                    db.AddParameter("ktypeid2", "");
                    db.AddParameter("ifcheck", "0");
                    db.AddParameter("checke", "");
                    db.AddParameter("account", "");
                    db.AddParameter("inputno", AppUtils.UserInfo.UserID);
                    db.AddParameter("ToDate", AppUtils.GetCruDate());
                    db.AddParameter("SiteId", AppUtils.pub_CurrSiteId);

                    // The procedure's return value is the new voucher code; GetVchNumber treats 0
                    // as a failure.
                    int VchCode = db.ExecuteReturnValueProcedure("FZInsertDlyNdxOrder");

                    db.CommitTransaction();
                    return VchCode;
                }
                catch
                {
                    db.RollbackTransaction();
                    throw;
                }
            }
        }
        [WebMethod]
        public int CreateOrderForDownUp(string vchcode, string ktypeid, string ptypeid)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                try
                {
                    // Uses its own connection and transaction, separate from InsertOrderMaster, so
                    // the master row is already committed when this method starts.
                    db.BeginTransaction();
                    db.AddParameter("vchcode", vchcode);
                    db.AddParameter("Ktypeid", ktypeid);
                    db.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
                    db.AddParameter("SelPtypeid", ptypeid);
                    // Returns the procedure's return value; GetVchNumber reads -1 as none of the
                    // selected goods having an upper limit set.
                    int vchCode = db.ExecuteReturnValueProcedure("FZCreateOrderForDownUp");

                    db.CommitTransaction();
                    return vchCode;
                }
                catch
                {
                    db.RollbackTransaction();
                    throw;
                }
            }
        }
        /// <summary>
        /// 生成采购单据编号并按库存下限报警生成采购订单
        /// </summary>
        /// <returns>生成成功返回true</returns>
        [WebMethod]
        public bool GetVchNumber(IHashObject Param)
        {
            bool flag = false;
            string VchNumber = "";
            // Each failing step throws instead of returning false, so a normal return is always
            // true.
            VchNumber = VchServiceUtils_BaseInfo.GetVchNumber(Param, this);

            if (string.IsNullOrEmpty(VchNumber))
                throw new InvalidOperationException("生成订单编号失败，请稍后再试！");

            // A missing ktypeid or ptypeid in Param is read as an empty string.
            int vchCode = InsertOrderMaster(VchNumber, Param.GetValue<string>("ktypeid", ""));
            if (vchCode == 0)
                throw new InvalidOperationException("生成采购订单主表失败，请稍后再试！");

            // The voucher code from the master step is passed on as a string to fill that same
            // order.
            int r = CreateOrderForDownUp(vchCode.ToString(), Param.GetValue<string>("ktypeid", ""), Param.GetValue<string>("ptypeid", ""));
            if (r == -1)
                throw new InvalidOperationException("库存下限报警中商品都没有设置库存上限，不能生成订单！");
            
            flag = true;
            return flag;
        }

    }

    /// <summary>
    /// Paged data source for the warning grid: DoQuery hands the stored page parameters to
    /// UpDownWarnDataSourceHelper on the DbHelper the base supplies.
    /// </summary>
    [Serializable]
    [DelayQuery]
    public class UpDownWarnDataSource : XWDbPagerDataSource
    {
        public UpDownWarnDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            UpDownWarnDataSourceHelper helper = new UpDownWarnDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
    }
}
