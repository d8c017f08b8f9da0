/*
 * Backs the update version list page: Initialize puts an UpdateVersionListDataSource into Context,
 * and its query reads every row of UpdateVersionList ordered by sortid.
 */
using System;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Common
{
    [NeedLogin]
    public class UpdateVersionListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["UpdateVersionListDataSource"] = new UpdateVersionListDataSource(PageParams);
        }
    }

    [Serializable]
    public class UpdateVersionListDataSource : XWDbPagerDataSource
    {
        public UpdateVersionListDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // queryParams is the page's own PageParams object, so OperatorId is written into it.
            queryParams = pageParams;
            queryParams["OperatorId"] = UserInfo.UserID;   
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            // The SQL takes no parameters and returns the table's rows in sortid order.
            System.Data.DataTable dt = dbHelper.ExecuteSQL("select * from UpdateVersionList order by sortid");

            return dt;
        }
    }
}
