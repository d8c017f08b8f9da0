/*
 * Login-required multi-select search page for btype records. Initialize publishes a pager source
 * whose DoQuery hands its query parameters to a small helper, which runs Web_QuerySearchBtypeInfo
 * on the DbHelper the pager supplies.
 */
using System;
using System.Data;
using Carpa;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Common;
namespace CarpaServer.Base
{
    [NeedLogin]
    public class SearchMultiItemBtypeService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["btypelist"] = new Custom_SearchMultiItemBtypeDataSource(this.PageParams);
        }
    }
    [Serializable]
    public class Custom_SearchMultiItemBtypeDataSource : XWDbPagerDataSource
    {
        /// <summary>
        /// This source connects with AppUtils.ConnectionString. typeid defaults to "00000" when
        /// there is no TypeId key, and Filter is rewritten as its string form. BTypeLx "3" and
        /// nType "true" are always sent.
        /// </summary>
        public Custom_SearchMultiItemBtypeDataSource(IHashObject pageParams)
            : base(AppUtils.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["OperatorId"] = UserInfo.UserID;
            if (!queryParams.ContainsKey("TypeId"))
                queryParams["typeid"] = "00000";
            queryParams["Filter"] = string.IsNullOrEmpty(pageParams["Filter"].ToString())? "": pageParams["Filter"].ToString();
            queryParams["BTypeLx"] = "3";
            queryParams["nType"] = "true";
            
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            Custom_SearchMultiItemBtypeHelper helper = new Custom_SearchMultiItemBtypeHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

    }

    public class Custom_SearchMultiItemBtypeHelper
    {
        private DbHelper dbhelper;
        /// <summary>
        /// The DbHelper is borrowed: this helper keeps it only to run the procedure and never
        /// disposes it.
        /// </summary>
        public Custom_SearchMultiItemBtypeHelper(DbHelper dbHelper)
        {
            this.dbhelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            return dbhelper.ExecuteProcedure("Web_QuerySearchBtypeInfo", queryParams);
        }

    }

}
