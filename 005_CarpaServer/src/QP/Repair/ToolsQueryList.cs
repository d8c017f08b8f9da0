/*
 * Configures a tools query page. The base query page runs Web_ToolsQueryList through the named
 * pager source, sums the listed quantity fields, and passes the current user as OperatorId.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Web;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Repair
{
    /// <summary>
    /// 售后工具
    /// </summary>
    [NeedLogin]
    public class ToolsQueryListService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();

            PagerDataSourceName = "ToolsQueryListDataSource";

            ProcedureName = "Web_ToolsQueryList";

            SummaryFields = "totalqty, stockqty, lendqty, scrapqty, loseqty";

            // 组织当前用户参数
            QueryParams["OperatorId"] = UserInfo.UserID;

            // 设置数据处理器
            PagerDataProcessor = new ToolsQueryListXWDbPagerDataProcessor();
        }


    }


    /// <summary>
    /// 工具数据处理器
    /// </summary>
    [Serializable]
    public class ToolsQueryListXWDbPagerDataProcessor : XWDbPagerDataProcessor
    {
        /// <summary>
        /// Left empty, so joined tables pass through unchanged.
        /// </summary>
        protected override void DoAfterJoin(DbHelper dbHelper, DataTable table)
        {
        }

    }
}
