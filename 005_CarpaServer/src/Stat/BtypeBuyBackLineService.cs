/*
 * Sets up a login-required paged query over the Web_QueryBtypeBuyBackLine procedure, naming the
 * page data source, the columns to total and fixed parameters, and attaches a pager processor.
 */
using System;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

using Galbenia.XiWa.Script;
using CarpaServer.Base;
using System.Data;
namespace CarpaServer.Stat
{
    [NeedLogin]
    public class BtypeBuyBackLineService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            PagerDataSourceName = "BtypeBuyBackLineDataSource";          
            ProcedureName = "Web_QueryBtypeBuyBackLine";
            SummaryFields = "nqty,qty,taxtotal,inqty,backqty,inmoney,backmoney";
            // Every query runs with the current user's ID and with red set to "0".
            QueryParams["OperatorId"] = UserInfo.UserID;
            QueryParams["red"] = "0";
            PagerDataProcessor = new BtypeBuyBackLineXWDbPagerDataProcessor(); 
        }

      
    }

    [Serializable]
    public class BtypeBuyBackLineXWDbPagerDataProcessor : XWDbPagerDataProcessor
    {
        /// <summary>
        /// Empty override, so joined rows pass through unchanged.
        /// </summary>
        protected override void DoAfterJoin(Galbenia.Web.Script.DbHelper dbHelper, System.Data.DataTable table)
        {
        }
    }



}
