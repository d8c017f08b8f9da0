/*
 * Serves the item list page. Initialize echoes typeid and stypeid into the context and binds a
 * pager source, which sends them to Web_GetItemLists together with the current user and the
 * optional filters.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{
    public class ItemListsService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["griddata"] = new ItemListsDataSource(PageParams);
            Context["typeid"] = PageParams["typeid"];
            Context["stypeid"] = PageParams["stypeid"];
        }
    }

    [Serializable]
    public class ItemListsDataSource : XWDbPagerDataSource
    {
        public ItemListsDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            // The current user is always sent as the operator, whatever the page parameters
            // contain.
            dbHelper.AddParameter("@OperatorID", UserInfo.UserID);	 //对于存储过程中需要特别判断直营连锁企业的多账户情况下，操作员进入的状态		 			 			
			dbHelper.AddParameter("@typeid", queryParams["typeid"]);
			dbHelper.AddParameter("@stypeid", queryParams["stypeid"]);
			// Optional keys fall back to defaults when the page leaves them out: listall becomes
			// 0, and filter and ptypeid become empty strings. typeid and stypeid are read without
			// such a check.
			dbHelper.AddParameter("@listall", queryParams.ContainsKey("listall") ? queryParams["listall"] : 0);
			dbHelper.AddParameter("@Filter", queryParams.ContainsKey("filter") ? queryParams["filter"] : "");
			dbHelper.AddParameter("@ptypeid", queryParams.ContainsKey("ptypeid") ? queryParams["ptypeid"] : "");
            return dbHelper.ExecuteProcedure("Web_GetItemLists");
        }
    }
}
