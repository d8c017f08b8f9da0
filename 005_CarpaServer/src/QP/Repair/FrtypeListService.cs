/*
 * Manages the frtype tree list. A paging data source fills the list from QP_SelFr, CheckBaseInfo
 * tells whether a typeid is still unused, and DelBaseInfo deletes a node and then lowers its
 * parent's sonnum. Each private helper opens its own connection, so the delete and the parent
 * update are separate statements.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Repair
{
    /// <summary>
    /// Frtype 服务端脚本
    /// </summary>
    [NeedLogin]
    public class FrtypeListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["list"] = new FrtypeListDataSource(PageParams);
        }

        [WebMethod, NeedSyncProxy]
        public bool DelBaseInfo(IHashObject data)
        {
            string parid = data.GetValue<string>("parid", "");
            string typeid = data.GetValue<string>("typeid", "");
            // The parent is updated only after Del reports success. Del returns true whenever the
            // delete does not throw, even if no row matched, and the result of UpdateParSonNum is
            // ignored.
            if (Del(typeid))
            {
                UpdateParSonNum(parid);
                return true;
            }
            else
                return false;
        }
        [WebMethod, NeedSyncProxy]
        public bool CheckBaseInfo(string typeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string sql = "select * from frtype where typeid=@typeid";
                dbHelper.AddParameter("@typeid", typeid ?? string.Empty);
                DataTable table = dbHelper.ExecuteSQL(sql);
                // True means no frtype row has this typeid yet; a null typeid is looked up as
                // empty.
                return table == null || table.Rows.Count == 0;
            }
        }

        private bool Del(string typeid)
        {
            try
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    string sql = "delete from frtype where typeid=@typeid";
                    dbHelper.AddParameter("@typeid", typeid ?? string.Empty);
                    dbHelper.ExecuteIntSQL(sql);
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        private bool UpdateParSonNum(string parid)
        {
            try
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    // The subquery reads the parent's current sonnum and stops at zero, so 3
                    // becomes 2 and 0 stays 0.
                    string sql = "update  frtype set sonnum=(select case when sonnum<=0 then 0 else (sonnum-1) end as sonnum from frtype where typeid=@parid) where typeid=@parid";
                    dbHelper.AddParameter("@parid", parid ?? string.Empty);
                    dbHelper.ExecuteIntSQL(sql);
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }
    }

    [Serializable]
    public class FrtypeListDataSource : XWDbPagerDataSource
    {
        public FrtypeListDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // parid is passed through CheckSetValue with 00000. chvoperatorid always takes the
            // current user and overwrites any value from the page.
            queryParams.CheckSetValue("parid", "00000");
            this.queryParams["chvoperatorid"] = UserInfo.UserID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return dbHelper.ExecuteProcedure("QP_SelFr", queryParams);
        }
    }
}
