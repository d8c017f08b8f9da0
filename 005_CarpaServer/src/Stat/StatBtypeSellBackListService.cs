/*
 * Sets up the shared query-page base for the retail return statistics page. It names the procedure
 * Web_QueryBtypeStatSellBackBase, its data source and the fields to total. It also seeds the
 * procedure's parameters with the operator, paging and filter defaults.
 */
using System;
using System.Web;
using System.Data;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using CarpaServer.Service;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stat
{
    /// <summary>
    /// 零售退货统计 的摘要说明
    /// </summary>
    [NeedLogin]
    public class StatBtypeSellBackListService : XWDbQueryPageService
    {
        public override void Initialize()
        {
    		base.Initialize();

            base.PagerDataSourceName = "StatBtypeSellBackBaseDataSource";
            base.ProcedureName = "Web_QueryBtypeStatSellBackBase";
            base.SummaryFields = "qty,taxtotal,outqty,backqty,outmoney,backmoney,nqty";
          
            QueryParams["chvOperatorID"] = UserInfo.UserID;
            // Paging starts at page 1 and uses the user's own rows-per-page setting.
            QueryParams["intPageNo"] = "1";
            QueryParams["chkRed"] = "0";
            QueryParams["intPageSize"] = UserInfo.UserDeRowCount;
            QueryParams["chrFlag"] = "1";  // 按单据查询： 1； 按单据明细 :0

            // atypeid goes through CheckSetValue with an empty default instead of being
            // overwritten.
            QueryParams.CheckSetValue("atypeid", "");

            PagerDataProcessor = new StatBtypeSellBackBaseXWDbPagerDataProcessor();
		}
    }


    [Serializable]
    public class StatBtypeSellBackBaseXWDbPagerDataProcessor : XWDbPagerDataProcessor
    {
        protected override void DoAfterJoin(DbHelper dbHelper, DataTable table)
        {

        }
    }
}
