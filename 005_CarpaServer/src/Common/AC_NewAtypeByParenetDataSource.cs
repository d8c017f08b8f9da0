/*
 * Pager data source that lists new accounts under a parent. The constructor fixes the parent id,
 * and DoQuery hands the helper it is given to AC_NewAtypeByParenetDataSourceHelper. That helper
 * binds the filter, bill type, stype, parent and operator, then runs Web_QueryNewAtypeData.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web.Common;
using Galbenia.XiWa.Script;


namespace CarpaServer.Common
{
    [Serializable()]
    public class AC_NewAtypeByParenetDataSource : XWDbPagerDataSource
    {
        public AC_NewAtypeByParenetDataSource(IHashObject pageParams)
            : base(AppUtils.ConnectionString)
        {
            this.queryParams = pageParams;
            // Only a missing key falls back to "00000"; a key that is present, even with an empty
            // or null value, is kept as is.
            if (!pageParams.ContainsKey("parid"))
                this.queryParams["parid"] = "00000";
            else
                this.queryParams["parid"] = pageParams["parid"];

        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            AC_NewAtypeByParenetDataSourceHelper Helper = new AC_NewAtypeByParenetDataSourceHelper(dbHelper);
            return Helper.DoQuery(this.queryParams);

        }
    }

    public class AC_NewAtypeByParenetDataSourceHelper
    {
        DbHelper dbHelper;

        public AC_NewAtypeByParenetDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject querys)
        {
            dbHelper.AddParameter("@filter", querys["filter"]);
            dbHelper.AddParameter("@billtype", querys["billtype"]);
            dbHelper.AddParameter("@stypeid", querys["stypeid"]);
            dbHelper.AddParameter("@Parid", querys["parid"]);
            // The operator id comes from the logged-in user, not from the query parameters.
            dbHelper.AddParameter("@chvOperatorID", UserInfo.UserID);
            return dbHelper.ExecuteProcedure("Web_QueryNewAtypeData");
        }
    }
}
