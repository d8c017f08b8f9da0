/*
 * Car usage fee detail page. CarFeeDetailDataSource maps the page parameters onto the keys that
 * Web_QueryCarFeeDetail reads and asks for a summary of the total column.
 */
using System;
using System.Data;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.CarMgr
{
	[NeedLogin]
	public class CarUseFeeDetailQueryService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			Context["CarFeeDetailDataSource"] = new CarFeeDetailDataSource(PageParams);
		}
	}
	
	[Serializable]
	class CarFeeDetailDataSource : XWDbPagerDataSource 
	{
        public CarFeeDetailDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["OperatorId"] = UserInfo.UserID;
            queryParams["startdate"] = pageParams["startdate"];
            queryParams["enddate"] =pageParams["enddate"];
            // The page's carid is passed on under the key ratypeid. OperatorId is always the
            // current user, whatever the page sent.
            queryParams["ratypeid"] =pageParams["carid"];
            queryParams["stypeid"] = pageParams["stypeid"];
        }
        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_QueryCarFeeDetail", queryParams);
        }

        /// <summary>
        /// Asks the pager for a summary over the "total" column.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("total");
        }
	}
}
