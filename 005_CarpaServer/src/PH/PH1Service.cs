/*
 * Exposes under the context key "abc" a paged data source that runs the FZPH stored procedure with
 * no parameters and declares no summary columns.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;

namespace CarpaServer.PH
{
    /// <summary>
    /// PH1Service 的摘要说明
    /// </summary>
    public class PH1Service : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["abc"] = new PHDataSource(PageParams);
        }
    }

    [Serializable]
    public class PHDataSource : XWDbPagerDataSource
    {
        public PHDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // The page parameters are stored, but DoQuery never reads them.
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return dbHelper.ExecuteProcedure("FZPH");
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {

        }

    }
}
