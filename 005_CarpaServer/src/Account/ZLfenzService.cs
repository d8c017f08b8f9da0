/*
 * Backs a receivables aging page. Initialize puts a title, a paged data source and a default
 * branch and end date into the page context. SelectedBtype returns the entries the current user
 * may see whose type id and branch id start with the given prefixes. SaveZLFZ calls the stored
 * procedure FZAccountYearCfg inside one transaction, first in mode "D" with empty values and then
 * once per submitted row. The data source reads the rows back through the same procedure in mode
 * "S".
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using System.Web;
using System.Net.Mail;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Collections.Generic;
using System.Collections;

namespace CarpaServer.Account
{
    public class ZLfenzService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["title"] = "应收款账龄分析";
            base.Context["ZLfenzDataSource"] = (object)new ZLfenzDataSource(base.PageParams);
            IHashObject info = new HashObject();
            // A Jm operator defaults to their own branch id and branch name; every other user gets
            // "00001" and a fixed name.
            info["ctypeid"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID.ToString() : "00001";
            info["cfullname"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.GetBaseFullName("branch", AppUtils.UserInfo.BranchID.ToString()) : "内部机构";
            info["Enddate"] = AppUtils.GetCruDate();
            base.Context["info"] = info;
        }

        [WebMethod()]
        public IHashObjectList SelectedBtype(string BtypeId, string Branchid)
        {
            IHashObjectList result;
            DbHelper dbHelper = AppUtils.CreateDbHelper();
            try
            {
                // Both arguments need at least five characters, or Substring throws. An empty
                // Branchid turns the branch filter below into LIKE '%', which matches any branch.
                if (BtypeId.Substring(0, 5) == "00007" || Branchid.Substring(0, 5) == "00001")
                    Branchid = "";
                // Single quotes are doubled so each value stays inside its quoted SQL literal.
                string safeBtypeId = BtypeId.Replace("'", "''");
                string safeBranchid = Branchid.Replace("'", "''");
                // Keeps only leaf rows (sonnum = 0) that are not deleted, and leaves out type id
                // '00006'.
                result = dbHelper.Select("SELECT rec,typeid,usercode,sonnum,fullname FROM FN_GetPowerRangeBList('" + AppUtils.UserInfo.UserID + "','','1,2,3,4,6,7') WHERE typeid LIKE '" + safeBtypeId + "%' AND Branchid like '" + safeBranchid + "%' AND sonnum = 0 AND Deleted = 0 AND typeid <> '00006'");
                return result;
            }
            catch
            {
                throw;
            }
            finally
            {
                if (dbHelper != null)
                    dbHelper.Dispose();
            }
        }
        [WebMethod()]
        public int SaveZLFZ(IList data, string Mode)
        {
            int updend;
            DbHelper dbHelper = AppUtils.CreateDbHelper();
            try
            {
                dbHelper.BeginTransaction();
                // The same three parameters are added before every procedure call, here with an
                // empty title, day 0 and mode "D".
                dbHelper.AddParameter("szTitle", "");
                dbHelper.AddParameter("lDay", 0);
                dbHelper.AddParameter("sMode", "D");
                updend = dbHelper.ExecuteReturnValueProcedure("FZAccountYearCfg");
                // Any nonzero return code rolls back the whole transaction and is passed back to
                // the caller.
                if (updend != 0)
                {
                    dbHelper.RollbackTransaction();
                    return updend;
                }
                foreach (IHashObject info in data)
                {
                    // Each row needs "title" and "day" keys. A non-numeric day makes
                    // Convert.ToInt32 throw, which leads to the catch block.
                    dbHelper.AddParameter("szTitle", info["title"].ToString());
                    dbHelper.AddParameter("lDay", Convert.ToInt32(info["day"]));
                    dbHelper.AddParameter("sMode", Mode);
                    updend = dbHelper.ExecuteReturnValueProcedure("FZAccountYearCfg");
                    if (updend != 0)
                    {
                        dbHelper.RollbackTransaction();
                        return updend;
                    }
                }
                dbHelper.CommitTransaction();
                // On success this returns 0. With an empty list, only the "D" call runs before the
                // commit.
                return updend;
            }
            catch
            {
                // Any exception rolls back the transaction and is reported as -1, not rethrown.
                dbHelper.RollbackTransaction();
                return -1;
            }
            finally
            {
                if (dbHelper != null)
                    dbHelper.Dispose();
            }
        }
    }
    [Serializable]
    public class ZLfenzDataSource : XWDbPagerDataSource
    {
        public ZLfenzDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            ZLfenzDataSourceHelper dataSource = new ZLfenzDataSourceHelper(dbHelper);
            return dataSource.DoQuery(queryParams);
        }
    }

    public class ZLfenzDataSourceHelper
    {
        private DbHelper dbHelper;

        public ZLfenzDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IHashObject queryParams)
        {
            // Calls the same procedure with mode "S" and an empty title and zero day. The table
            // comes from that call alone.
            DataTable table = dbHelper.ExecuteProcedure("FZAccountYearCfg", new object[] { "", 0, "S" });
            return table;
        }
    }
}
