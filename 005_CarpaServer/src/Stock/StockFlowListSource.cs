/*
 * Provides a paged stock flow list. StockFlowListService puts a StockFlowListSource built from the
 * page parameters into the context, and the source's DoQuery maps those parameters onto the
 * argument names of the WEB_Stock_Flow_List procedure and runs it.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System;
using CarpaServer;
using System.Data;
using System.Web.SessionState;
using Galbenia.XiWa.Script;
namespace CarpaServer.Stock
{
    [NeedLogin]
    public class StockFlowListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["StockFlowListSource"] = new StockFlowListSource(this.PageParams);
        }
    }

    [Serializable]
    public class StockFlowListSource : XWDbPagerDataSource
    {
        public StockFlowListSource(IHashObject pageParams) : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The operator id is taken from UserInfo on every query, so any chvOperatorID passed
            // in the page parameters is replaced.
            this.queryParams["chvOperatorID"] = UserInfo.UserID;

            // The copies are made inside DoQuery, so the current values of ptypeid, ktypeid,
            // startdate, enddate and Range are used on each query.
            this.queryParams["chvPTypeID"] = this.queryParams["ptypeid"];
            this.queryParams["chvKTypeID"] = this.queryParams["ktypeid"];
            this.queryParams["chvStartDate"] = this.queryParams["startdate"];
            this.queryParams["chvEndDate"] = this.queryParams["enddate"];
            this.queryParams["intRange"] = this.queryParams["Range"];

            return AppUtilsFunction.ExecuteProcedure("WEB_Stock_Flow_List", this.queryParams);
        }
    }
}
