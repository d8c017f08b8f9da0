/*
 * Holds the page parameters for a paged unique code query. When the base class runs the query with
 * a DbHelper, they are handed to a helper. The helper binds the unique code, the current flag and
 * the logged-in user's branch and user ids, runs a stored procedure and returns its table.
 */
using System;
using System.Data;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stock
{
    /// <summary>
    /// 唯一码查询
    /// 
    /// Creation Time :2018-04-27
    /// 
    /// </summary>

    [Serializable]
    [DelayQuery]
    public class QueryUniqueCodeListDataSource : XWDbPagerDataSource
    {
        public QueryUniqueCodeListDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            QueryUniqueCodeListDataHelper helper = new QueryUniqueCodeListDataHelper(dbHelper);
            // A new helper is built for each query, so the parameters it binds go onto the
            // DbHelper the base class passes in for that run.
            return helper.DoQuery(this.queryParams);
        }
    }

    /// <summary>
    /// 唯一码查询
    /// </summary>
    public class QueryUniqueCodeListDataHelper
    {
        private DbHelper dbHelper;

        public QueryUniqueCodeListDataHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;

        }


        public DataTable DoQuery(IHashObject queryParams)
        {
            dbHelper.AddParameter("uniquecode",queryParams["UniqueCode"]);
            dbHelper.AddParameter("iscurrent",queryParams["isCurrent"]);
            // Branch and operator come from the session user rather than from the page, so the
            // results follow whoever is logged in.
            dbHelper.AddParameter("branchid", AppUtils.UserInfo.BranchID);
            dbHelper.AddParameter("oparateid",AppUtils.UserInfo.UserID);
            return dbHelper.ExecuteProcedure("FN_FZBS_QueryUniqueList");
        }
    }
}
