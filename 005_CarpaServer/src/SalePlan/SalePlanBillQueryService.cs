/*
 * Provides the server side of a sale plan bill query page. Initialize fills the page context with
 * a default date range, the sale plans visible to the user's branch, a paging data source and the
 * user's permission flags. The web methods check, delete or change the state of one bill. Each of
 * them first confirms that the bill still has the state the client last saw, and returns false or
 * -1 when it does not. The nested data source sends the page's filter values to a stored
 * procedure.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaClient.SysUtils;


namespace CarpaServer.SalePlan
{
    [NeedLogin]
    public class SalePlanBillQueryService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // The start of the month is built without zero padding, so in month 3 it ends in -3-1,
            // while endDate is always padded, as in -03-05.
            Context["beginDate"] = DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-1";
            Context["endDate"] = DateTime.Today.ToString("yyyy-MM-dd");

            Context["planlist"] = GetSalePlanList();

            // The data source keeps PageParams as its filter values and reads them later in
            // DoQuery.
            Context["dataSource"] = new BillQureyDataSource(PageParams);

            Context["CurrBranchid"] = AppUtils.UserInfo.BranchID;

            // Each permission flag is copied from UserLimit under its own name, so the page can
            // enable or hide the matching action.
            Context["LSJHDCX_XG"] = UserLimit.LSJHDCX_XG;
            Context["LSJHDCX_SC"] = UserLimit.LSJHDCX_SC;
            Context["LSJHDCX_SH"] = UserLimit.LSJHDCX_SH;
            Context["LSJHDCX_FSH"] = UserLimit.LSJHDCX_FSH;
            Context["LSJHDCX_ZZ"] = UserLimit.LSJHDCX_ZZ;
            Context["LSJHDCX_HF"] = UserLimit.LSJHDCX_HF;
            Context["LSJHDCX_DY"] = UserLimit.LSJHDCX_DY;

        }

        public IHashObjectList GetSalePlanList()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Only plans whose employee shares a branch with the operator are returned. A plan
                // with no matching employee has a null e.BranchId, fails the EXISTS test and is
                // dropped, despite the LEFT JOIN.
                string strSQL = @"SELECT s.SalePlanID,s.SalePlanName FROM SalePlanConfig s
LEFT JOIN Employee e ON s.EtypeID = e.TypeId
WHERE EXISTS(SELECT 1 FROM Employee WHERE TypeId = @OperatorID AND BranchId = e.BranchId)";

                dbHelper.AddParameter("@OperatorID", AppUtils.UserInfo.UserID);
                return dbHelper.Select(strSQL);
            }
        }

        /// <summary>
        /// 检测当前单据状态是否被改变
        /// </summary>
        [WebMethod]
        public bool CheckBillState(IHashObject data)
        {
            int i = data.GetValue<int>("vchcode");
            int state = data.GetValue<int>("billstateid");
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Returns 1 when the bill still has the given state. A result of 0 means the state
                // has changed or the bill is gone.
                int intCount = dbHelper.ExecuteIntSQL(string.Format("SELECT 1 FROM SalePlanBill WHERE VchCode = {0} AND BillState = {1}", i, state));
                if (intCount == 0) return false;//被改变
                return true;
            }
        }

        /// <summary>
        /// 删除单据
        /// </summary>
        [WebMethod]
        public int DoDelete(IHashObject data)
        {
            int vchcode = data.GetValue<int>("vchcode");
            int state = data.GetValue<int>("billstateid");
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    // The state check runs before BeginTransaction, so returning -1 here leaves
                    // nothing to roll back.
                    int intCount = dbHelper.ExecuteIntSQL(string.Format("SELECT 1 FROM SalePlanBill WHERE VchCode = {0} AND BillState = {1}", vchcode, state));
                    if (intCount == 0) return -1;//被改变

                    dbHelper.BeginTransaction();

                    // The return value adds the header and detail deletes together, so a bill with
                    // 3 detail lines returns 4.
                    int rows = dbHelper.Delete("SalePlanBill", "VchCode", vchcode);
                    rows += dbHelper.Delete("SalePlanBillDetail", "VchCode", vchcode);

                    dbHelper.CommitTransaction();
                    return rows;
                }
                catch (Exception ex)
                {
                    // Rolls back both deletes and rethrows with the original message only, so the
                    // stack trace and inner exception are lost.
                    dbHelper.RollbackTransaction();
                    throw new Exception(ex.Message);
                }
            }
        }

        /// <summary>
        /// 设置单据状态
        /// </summary>
        [WebMethod]
        public int SetAduitState(IHashObject data, int newState)
        {
            int vchcode = data.GetValue<int>("vchcode");
            int state = data.GetValue<int>("billstateid");
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    int intCount = dbHelper.ExecuteIntSQL(string.Format("SELECT 1 FROM SalePlanBill WHERE VchCode = {0} AND BillState = {1}", vchcode, state));
                    if (intCount == 0) return -1;//被改变

                    string aduitetypeid = "";
                    string aduitdate = "";
                    string endetypeid = "";
                    string enddate = "";
                    // Only VS_AUDITED and VS_STOPPED fill the user and time. Any other state
                    // writes empty strings to all four columns, clearing earlier audit and end
                    // data.
                    switch (newState)
                    {
                        case (int)VchState.VS_AUDITED:  //审核
                            aduitetypeid = AppUtils.UserInfo.UserID;
                            // ToString uses the current culture's date format, and the result is
                            // stored as text.
                            aduitdate = DateTime.Now.ToString();
                            break;
                        case (int)VchState.VS_STOPPED:  //终止
                            endetypeid = AppUtils.UserInfo.UserID;
                            enddate = DateTime.Now.ToString();
                            break;
                    }
                    string strSQL = "UPDATE SalePlanBill SET BillState=@BillState,AduitEtypeID=@AduitEtypeID,AduitDate=@AduitDate,EndEtypeID=@EndEtypeID,EndDate=@EndDate WHERE Vchcode=@Vchcode";
                    dbHelper.AddParameter("@BillState", newState);
                    dbHelper.AddParameter("@AduitEtypeID", aduitetypeid);
                    dbHelper.AddParameter("@AduitDate", aduitdate);
                    dbHelper.AddParameter("@EndEtypeID", endetypeid);
                    dbHelper.AddParameter("@EndDate", enddate);
                    dbHelper.AddParameter("@Vchcode", vchcode);
                    // Returns the number of rows updated, which is 0 if the bill was deleted after
                    // the check.
                    return dbHelper.ExecuteNonQuerySQL(strSQL);
                }
                catch (Exception ex)
                {
                    // Rethrows with the message only; unlike DoDelete, there is no transaction to
                    // roll back.
                    throw new Exception(ex.Message);
                }
            }
        }


        /// <summary>
        /// Pages the bill query for the page's grid, using the connection string of the current
        /// user.
        /// </summary>
        [Serializable]
        [DelayQuery()]
        public class BillQureyDataSource : XWDbPagerDataSource
        {
            public BillQureyDataSource(IHashObject pageParams)
                : base(AppUtils.UserInfo.ConnectionString)
            {
                queryParams = pageParams;
            }

            protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
            {
                dbHelper.AddParameter("@OperateId", AppUtils.UserInfo.UserID);
                // Both dates are reduced to yyyy-MM-dd, so any time part sent by the client is
                // ignored.
                dbHelper.AddParameter("@billstartdate", queryParams.GetValue<DateTime>("billstartdate").ToString("yyyy-MM-dd"));
                dbHelper.AddParameter("@billenddate", queryParams.GetValue<DateTime>("billenddate").ToString("yyyy-MM-dd"));
                dbHelper.AddParameter("@billstate", queryParams.GetValue<int>("billstate"));
                dbHelper.AddParameter("@aduitetypeid", queryParams.GetValue<string>("aduitetypeid"));
                // A missing plan id is sent as an empty string; the other text filters are passed
                // on unchanged.
                dbHelper.AddParameter("@saleplanid", queryParams.GetValue<string>("saleplanid") ?? "");
                dbHelper.AddParameter("@makeetypeid", queryParams.GetValue<string>("makeetypeid"));
                dbHelper.AddParameter("@billetypeid", queryParams.GetValue<string>("billetypeid"));

                // The stored procedure receives every parameter added above, including the
                // operator id, and its table is returned as is.
                DataTable dt = dbHelper.ExecuteProcedure("FN_QuerySalePlanBill");

                return dt;
            }

        }

    }
}
