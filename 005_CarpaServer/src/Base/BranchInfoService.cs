/*
 * Backs the branch management page. Initialize publishes a paged list of branches, and web methods
 * check whether a branch may be started, start it, check its POS binding, stop it or delete it. A
 * branch's status lives in BranchInfo.STATE: Start writes 1 and Stop writes 2. ValidateStart
 * rejects branches already in state 1, while ValidateBandingPos accepts only branches in state 1.
 * Each web method opens its own DbHelper and disposes it before returning.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.Base
{
    [NeedLogin]
    public class BranchInfoService : DbPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["list"] = new BranchInfoPagerSource(this.PageParams);
        }

        /// <summary>
        /// Returns true only when the branch is not in state 1, has both ktypeid and stypeid
        /// filled, and has a joined PosInfo row with a non-empty PosID. A branch with no PosInfo
        /// row fails the PosID test, and an empty result gives null, hence false.
        /// </summary>
        [NeedSyncProxy,WebMethod]
        public bool ValidateStart(string branchid)
        {
            using (DbHelper objDbHelper = AppUtils.CreateDbHelper())
            {
                objDbHelper.AddParameter("@branchid", branchid);
                string sql = @" SELECT TOP 1 1 FROM BranchInfo a 
                                LEFT JOIN PosInfo b ON a.Branchid=b.BranchID 
                                WHERE a.Branchid=@branchid 
                                AND   a.STATE<>1 
                                AND   ISNULL(a.ktypeid,'')<>'' 
                                AND   ISNULL(a.stypeid,'')<>'' 
                                AND   ISNULL(b.PosID,'')<>''";
                object result = objDbHelper.ExecuteScalerSQL(sql);
                if (result != null && result.ToString() != string.Empty) return true;
                return false;
            }
        }

        [WebMethod]
        public bool Start(IHashObject data)
        {
            using (DbHelper objDbHelper = AppUtils.CreateDbHelper())
            {
                objDbHelper.AddParameter("@branchid",data.GetValue<string>("branchid"));

                string sql = "SELECT ISNULL(starttime,'') AS starttime FROM BranchInfo WHERE branchid=@branchid";
                // The existing start time is read first so that a branch started before keeps its
                // original StartTime. A missing branch row returns false without any update.
                DataRow row = objDbHelper.ExecuteFirstRowSQL(sql);

                if (row != null)
                {
                    objDbHelper.AddParameter("@branchid", data.GetValue<string>("branchid"));
                    // An empty starttime (NULL mapped to '' by ISNULL) marks a branch that was
                    // never started, so the supplied starttime is stored along with STATE = 1.
                    // Otherwise only the state changes.
                    if (row["starttime"].ToString().Equals(string.Empty))
                    {
                        objDbHelper.AddParameter("@starttime", data.GetValue<string>("starttime"));
                        sql = "UPDATE BranchInfo SET STATE = 1, StartTime=@starttime WHERE branchid=@branchid";
                    }
                    else
                    {
                        sql = "UPDATE BranchInfo SET STATE = 1 WHERE branchid=@branchid";
                    }

                    int rows = objDbHelper.ExecuteNonQuerySQL(sql);

                    // True when at least one BranchInfo row was updated.
                    return (rows != 0);
                }
                return false;
            }
        }

        /// <summary>
        /// Unlike ValidateStart, this requires the branch to be in state 1 already and checks only
        /// that a PosInfo row with a PosID exists.
        /// </summary>
        [WebMethod, NeedSyncProxy]
        public bool ValidateBandingPos(string branchid)
        {
            using (DbHelper objDbHelper = AppUtils.CreateDbHelper())
            {
                objDbHelper.AddParameter("@branchid", branchid);
                string sql = @" SELECT TOP 1 1 FROM BranchInfo a
                                LEFT JOIN PosInfo b ON a.Branchid=b.BranchID
                                WHERE a.Branchid = @branchid AND a.STATE = 1 AND ISNULL(b.PosID,'')<>''";
                object result = objDbHelper.ExecuteScalerSQL(sql);
                if (result != null && result.ToString() != string.Empty) return true;
                return false;
            }
        }

        /// <summary>
        /// Sets STATE to 2 without checking the current state; returns false when no branch has
        /// that id.
        /// </summary>
        [WebMethod]
        public bool Stop(IHashObject data)
        {
            using (DbHelper objDbHelper = AppUtils.CreateDbHelper())
            {
                objDbHelper.AddParameter("@branchid", data.GetValue<string>("branchid"));

                string sql = "UPDATE BranchInfo SET STATE = 2 WHERE branchid=@branchid";

                int rows = objDbHelper.ExecuteNonQuerySQL(sql);

                return (rows != 0);
            }
        }

        /// <summary>
        /// Deletion is left entirely to the Gp_DelBranchInfo procedure; the result is true when the
        /// affected-row count it reports is non-zero.
        /// </summary>
        [WebMethod]
        public bool Delete(string branchid)
        {
            using (DbHelper objDbHelper = AppUtils.CreateDbHelper())
            {
                objDbHelper.AddParameter("@branchid", branchid);

                int rows = objDbHelper.ExecuteNonQueryProcedure("Gp_DelBranchInfo");
                return (rows != 0);
            }
        }
    }

    [Serializable]
    public class BranchInfoPagerSource : XWDbPagerDataSource
    {
        /// <summary>
        /// Forces ifDeleted and querytype to 0 on the page's own parameter object, overriding
        /// anything the page sent.
        /// </summary>
        public BranchInfoPagerSource(IHashObject pageParams) : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            this.queryParams["ifDeleted"] = 0;
            this.queryParams["querytype"] = 0;
        }

        /// <summary>
        /// Only these two values are bound for Gp_GetBranchInfo; no other page parameter reaches
        /// the procedure.
        /// </summary>
        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            dbHelper.AddParameter("@ifDeleted", this.queryParams["ifDeleted"]);
            dbHelper.AddParameter("@querytype", this.queryParams["querytype"]);
            return dbHelper.ExecuteProcedure("Gp_GetBranchInfo");
        }
    }
}
