/*
 * Sets up a paged, logged-in query over the Web_QueryStatChuRuKuDan stored procedure. The service
 * names the data source, asks for totals of qty and costtotal, and limits the query to the current
 * user through OperatorId. It also attaches a pager processor whose post-join step does nothing.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using System.Web;
using CarpaServer.Service;

namespace CarpaServer.Stat
{
    [NeedLogin]
    public class StatChuRuKuDanService : XWDbQueryPageService
    {
        public  override void Initialize()
        {
            base.Initialize();
            PagerDataSourceName = "StatChuRuKuDanDataSource";
            ProcedureName = "Web_QueryStatChuRuKuDan";
            SummaryFields = "qty, costtotal";
            QueryParams["OperatorId"] = UserInfo.UserID;
            PagerDataProcessor = new StatChuRuKuDanXWDbPagerDataProcessor();
        }
    }

    [Serializable]
    public class StatChuRuKuDanXWDbPagerDataProcessor : XWDbPagerDataProcessor
    {
        protected override void DoAfterJoin(DbHelper dbHelper, DataTable table)
        {
        }
    }
}
