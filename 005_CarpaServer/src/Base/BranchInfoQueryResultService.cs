/*
 * Serves the branch list page and the web methods that change a branch's STATE in BranchInfo.
 * Initialize puts a paged source into Context["list"]. That source's DoQuery runs Gp_GetBranchInfo
 * with the page parameters, forcing ifDeleted to 0 and querytype to 1. ValidateStart and
 * ValidateBandingPos only read. Start and Stop write STATE without repeating those checks, so the
 * caller has to run the matching check first. Each method opens its own DbHelper and passes
 * branchid as a parameter, and Delete hands the branch to the Gp_DelBranchInfo procedure.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using CarpaServer.Common;

namespace CarpaServer.Base
{
    public class BranchInfoQueryResultService : DbPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["list"] = new BranchInfoWithParamsPagerSource(PageParams);
        }

        /// <summary>
        /// 启用前的验证：没有设置品牌、门店、POS机的无法启用
        /// </summary>
        [WebMethod,NeedSyncProxy]
        public bool ValidateStart(string branchid)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                helper.AddParameter("@branchid", branchid);
                // Returns a row only when the branch is not already STATE 1, has non-empty ktypeid
                // and stypeid, and has at least one PosInfo row with a PosID. A branch with no POS
                // gets NULL from the LEFT JOIN, which ISNULL turns into '' and the last condition
                // rejects.
                String sql = " SELECT TOP 1 1 FROM BranchInfo a " + Environment.NewLine +
                             "                 LEFT JOIN PosInfo b ON a.Branchid=b.BranchID " + Environment.NewLine +
                             "                 WHERE a.Branchid=@branchid " + Environment.NewLine +
                             "                 AND   a.STATE<>1 " + Environment.NewLine +
                             "                 AND   ISNULL(a.ktypeid,'')<>'' " + Environment.NewLine +
                             "                 AND   ISNULL(a.stypeid,'')<>'' " + Environment.NewLine +
                             "                 AND   ISNULL(b.PosID,'')<>''";
                object o = helper.ExecuteScalerSQL(sql);
                // SELECT TOP 1 1 yields 1 on a match and no row otherwise, so any non-null,
                // non-empty scalar means the branch may start.
                if (o != null && o.ToString() != String.Empty)
                    return true;
                else
                    return false;
            }
        }

        [WebMethod]
        public bool Start(IHashObject data)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                helper.AddParameter("@branchid", data.GetValue<String>("branchid"));
                helper.AddParameter("@starttime", data.GetValue<String>("starttime"));
                // Nothing here checks the current state, so starting a branch already in STATE 1
                // just overwrites StartTime. The starttime value is passed as the string the
                // client sent.
                String sql = "UPDATE BranchInfo SET STATE = 1, StartTime=@starttime WHERE branchid=@branchid";
                int success = helper.ExecuteNonQuerySQL(sql);
                // True when the UPDATE touched at least one row, so an unknown branchid returns
                // false.
                return success != 0;
            }
        }
        
        /// <summary>
        /// 暂停前验证至少绑定一个POS机
        /// </summary>
        [WebMethod,NeedSyncProxy]
        public bool ValidateBandingPos(string branchid)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                helper.AddParameter("@branchid", branchid);
                // Matches only a branch in STATE 1 with at least one bound PosID, the reverse of
                // ValidateStart's state test.
                String sql = " SELECT TOP 1 1 FROM BranchInfo a" + Environment.NewLine +
                             "                 LEFT JOIN PosInfo b ON a.Branchid=b.BranchID" + Environment.NewLine +
                             "                 WHERE a.Branchid = @branchid AND a.STATE = 1 AND ISNULL(b.PosID,'')<>''";
                object o = helper.ExecuteScalerSQL(sql);
               
                if (o != null && o.ToString() != String.Empty) 
                    return true;
                else
                    return false;
            }
        }

        [WebMethod]
        public bool Stop(IHashObject data)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                helper.AddParameter("@branchid", data.GetValue<String>("branchid"));
                // Only STATE changes, and the StartTime written by Start is kept.
                String sql = "UPDATE BranchInfo SET STATE = 2 WHERE branchid=@branchid";
                int success = helper.ExecuteNonQuerySQL(sql);
                return success != 0;
            }
        }

        [WebMethod]
        public bool Delete(string branchid)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                helper.AddParameter("@branchid", branchid);
                // The result is the count ExecuteNonQueryProcedure reports for Gp_DelBranchInfo,
                // and any nonzero count gives true.
                int success = helper.ExecuteNonQueryProcedure("Gp_DelBranchInfo");
                return success != 0;
            }
        }
    }

    [Serializable]
    public class BranchInfoWithParamsPagerSource : XWDbPagerDataSource
    {
        public BranchInfoWithParamsPagerSource(IHashObject pageParams) : base(UserInfo.ConnectionString)
        {
            // queryParams is the same object as the caller's PageParams, so the two keys below are
            // written into it and override any value the client sent.
            queryParams = pageParams;
            queryParams["ifDeleted"] = 0;
            queryParams["querytype"] = 1;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            dbHelper.AddParameter("@ifDeleted", queryParams["ifDeleted"]);
            dbHelper.AddParameter("@querytype", queryParams["querytype"]);
            dbHelper.AddParameter("@usercode", queryParams["usercode"]);
            dbHelper.AddParameter("@fullname", queryParams["fullname"]);
            return dbHelper.ExecuteProcedure("Gp_GetBranchInfo");
        }
    }
}
