/*
 * Configures a generic query page for tool detail. It gives the base service the data source name,
 * the Web_ToolsQueryDetail procedure, the summed qty field and the current operator, plus the
 * start and end dates for display.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Repair
{
    [NeedLogin]
    public class ToolsQueryDetailService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["startdate"] = PageParams["startdate"].ToString();
            Context["enddate"] =PageParams["enddate"].ToString();
            PagerDataSourceName = "ToolsQueryDetailDataSource";
            ProcedureName = "Web_ToolsQueryDetail";
            SummaryFields = "qty";
            QueryParams["OperatorId"] = UserInfo.UserID;
            PagerDataProcessor = new  ToolsQueryDetailXWDbPagerDataProcessor();
        }
    }
    [Serializable]
    public class ToolsQueryDetailXWDbPagerDataProcessor : XWDbPagerDataProcessor
    {
        /// <summary>
        /// The empty override means the base DoAfterJoin processing never runs on these rows.
        /// </summary>
        protected override void DoAfterJoin(Galbenia.Web.Script.DbHelper dbHelper, System.Data.DataTable table)
        {
          
        }
    }
}
