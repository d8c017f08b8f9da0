/*
 * Serves a picker that lists Expression rows whose SubName contains the page's filter text, sorted
 * by SubName. The page service puts a pager source built from the page parameters into its
 * context.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Vch
{
    [NeedLogin]
    public class SelectTcRuleService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["TcRuleDataSource"] = new SelectTcRuleDataSource(PageParams);
        }
    }

    [Serializable]
    public class SelectTcRuleDataSource : XWDbPagerDataSource
    {
        public SelectTcRuleDataSource(IHashObject pageParams):base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            string sql = "SELECT * FROM Expression WHERE SubName LIKE @filterstr ORDER BY SubName";
            // The filter is wrapped in % on both ends, so "ab" matches any SubName containing ab.
            dbHelper.AddParameter("filterstr", string.Format("{0}{1}{2}", "%", this.queryParams["filterstr"], "%"));
            return dbHelper.ExecuteSQL(sql);
        }
    }
}
