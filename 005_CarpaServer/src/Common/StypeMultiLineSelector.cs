/*
 * Backs a page that puts a pager data source into the context, along with a fixed sysCount of 5.
 * The data source adds the current user's ID as operatorid to the page parameters when it is
 * built. On each query it runs Web_IsVerifyStype with those parameters, using a DbHelper it
 * creates itself rather than the one passed in.
 */
namespace CarpaServer.Common
{
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using Galbenia.XiWa.Script;
    using CarpaServer.Base;
    using System;
    using System.Data;

    public class StypeMultiLinearInfoService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["SearchMoreInfoDataSource"] = new StypeMultiLinearDataSource(base.PageParams);
            base.Context["sysCount"] = 5;
        }
    }

    [Serializable]
    public class StypeMultiLinearDataSource : XWDbPagerDataSource
    {
        public StypeMultiLinearDataSource(IHashObject pageParams) : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // This writes into the same map the page holds, so the page's own parameters also
            // carry operatorid after the data source is built.
            this.queryParams["operatorid"] = UserInfo.UserID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            DataTable table;
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                table = helper.ExecuteProcedure("Web_IsVerifyStype", this.queryParams);
            }
            return table;
        }
    }
}
