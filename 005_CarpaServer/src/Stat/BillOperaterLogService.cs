/*
 * Query page for the bill operation log. Initialize sets the base query page to run
 * Web_QueryBillOperaterLog through BillOperaterLogDataSource for the logged-in operator and
 * installs its own pager data processor. That processor overrides DoAfterJoin with an empty body,
 * so the step after joining leaves the table unchanged.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Common;
using System.Drawing.Imaging;


namespace CarpaServer.Stat
{
    [NeedLogin]
    public class BillOperaterLogService : XWDbQueryPageService
    {
        public override void  Initialize()
        {
            base.Initialize();

            PagerDataSourceName = "BillOperaterLogDataSource";
            ProcedureName = "Web_QueryBillOperaterLog";
            QueryParams["OperatorId"] = UserInfo.UserID;
            PagerDataProcessor = new BillOperaterLogXWDbPagerDataProcessor();
        }
    }
    [Serializable]
    public class BillOperaterLogXWDbPagerDataProcessor : XWDbPagerDataProcessor
    {
        protected override void DoAfterJoin(DbHelper dbHelper, System.Data.DataTable table)
        {
            
        }
    }

}
