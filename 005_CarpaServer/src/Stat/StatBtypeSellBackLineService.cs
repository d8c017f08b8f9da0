/*
 * Configures a logged-in query page that reads customer-level sell and return lines through the
 * Web_QueryBtypeStatSellBackLine procedure. Initialize names the data source and the procedure,
 * lists the summed fields and seeds the query parameters.
 */
using System;
using System.Data;
using Galbenia.Common;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stat
{
    [NeedLogin]
    public class StatBtypeSellBackLineService : XWDbQueryPageService
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.PagerDataSourceName = "StatBtypeSellBackLineDataSource";
            this.ProcedureName = "Web_QueryBtypeStatSellBackLine";
            this.SummaryFields = "qty,taxtotal,outqty,backqty,outmoney,backmoney,nqty";
            // Paging starts at page 1 with the user's default row count; chrFlag 1, chkRed 0 and
            // unitType 3 are fixed for every request.
            QueryParams["chvOperatorID"] = UserInfo.UserID;
            QueryParams["intPageNo"] = "1";
            QueryParams["chkRed"] = "0";//蓝单
            QueryParams["intPageSize"] = UserInfo.UserDeRowCount;
            QueryParams["chrFlag"] = "1";//1表示按客户
            // Convert.ToString turns a null atypeid into an empty string, so the parameter is
            // always a string.
            QueryParams["atypeid"] = Convert.ToString(QueryParams["atypeid"]);//单位分组
            QueryParams["unitType"] = "3";
            PagerDataProcessor = new StatBtypeSellBackBaseXWDbPagerDataProcessor();
        }

    }
    /// <summary>
    /// 数据输出处理
    /// </summary>
    [Serializable]
    public class StatBtypeSellBackLineXWDbPagerDataProcessor : XWDbPagerDataProcessor
    {
        protected override void DoAfterJoin(DbHelper dbHelper, System.Data.DataTable table)
        {
        }
    }
}
