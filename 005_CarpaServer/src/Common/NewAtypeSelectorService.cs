/*
 * Backs an atype selector page: Initialize puts a paged data source, the user's PublicManAty and
 * the ifmult page parameter into the Context. On each query AC_NewAtypeDataSource hands its
 * parameters to AC_NewAtypeDataSourceHelper, which binds filter and billtype and runs the
 * Web_QueryNewAtypeData stored procedure on the DbHelper that the data source supplies.
 */
using System;
using Galbenia.XiWa.Script;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Common
{
    [NeedLogin]
    public class NewAtypeSelectorService : PageService
    {

        public override void Initialize()
        {
            base.Initialize();
            Context["atypeDataSource"] = new AC_NewAtypeDataSource(PageParams);
            Context["mAty"] = UserInfo.PublicManAty;
            Context["ifmult"] = PageParams.GetValue<string>("ifmult");
        }
    }

    #region AC_AtypeSelectorDatasource

    [Serializable]
    public class AC_NewAtypeDataSource : XWDbPagerDataSource
    {
        public AC_NewAtypeDataSource(IHashObject pageParams)
            : base(AppUtils.ConnectionString)
        {
            queryParams = pageParams;
            queryParams = pageParams;
        }


        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            AC_NewAtypeDataSourceHelper helper = new AC_NewAtypeDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
    }
    #endregion

    #region AC_NewAtypeDataSourceHelper
    /// <summary>
    /// Works on the DbHelper it is given and neither opens nor disposes it.
    /// </summary>
    public class AC_NewAtypeDataSourceHelper
    {
        private DbHelper dbHelper;

        public AC_NewAtypeDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject querys)
        {
            dbHelper.AddParameter("@filter", querys["filter"]);
            dbHelper.AddParameter("@billtype", querys["billtype"]);
            // @Parid is always passed as an empty string, whatever the page parameters hold.
            dbHelper.AddParameter("@Parid", "");
            return dbHelper.ExecuteProcedure("Web_QueryNewAtypeData");
        }
    }
    #endregion
}
