/*
 * Serves a paged list of loss and overflow detail rows for one page. Initialize puts the bill type
 * list and a data source built from the page parameters into Context. The data source adds the
 * current user and typed filters to those parameters. It then passes them to the
 * Web_QueryLoseOverFlowDetail procedure and asks for totals of four columns.
 */
using System;
using System.Data;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stock
{
    [NeedLogin]
    public class LoseOverFlowSearchDetailService : PageService
    {
		public override void Initialize()
		{
			base.Initialize();

            this.Context["billTypes"] = AppUtils.GetBillTypeList();
            // The data source is built after base.Initialize, so it reads PageParams as they stand
            // after that call.
            this.Context["LoseOverFlowSearchDetailDataSource"] = new LoseOverFlowSearchDetailDataSource(PageParams);    
		}

        [Serializable]
        public class LoseOverFlowSearchDetailDataSource : XWDbPagerDataSource
        {
            public LoseOverFlowSearchDetailDataSource(IHashObject pageParams)
				: base(UserInfo.ConnectionString)
			{
                // Changes below are made to the page parameter object that was passed in.
                this.queryParams = pageParams;
                // The operator is always set from the logged-in user, replacing any value the
                // client sent.
                this.queryParams["OperatorID"] = UserInfo.UserID;
                this.queryParams["stypeid"] = queryParams.GetValue<string>("stypeid");
                this.queryParams["ktypeid"] = queryParams.GetValue<string>("ktypeid");
                this.queryParams["startdate"] = queryParams.GetValue<DateTime>("startdate");
                this.queryParams["enddate"] = queryParams.GetValue<DateTime>("enddate");
                this.queryParams["showkcinfo"] = queryParams.GetValue<int>("showkcinfo");
                // The product filter is read from the "typeid" key and stored under "ptypeid" for
                // the procedure.
                this.queryParams["ptypeid"] = queryParams.GetValue<String>("typeid");
            }

            protected override DataTable DoQuery(DbHelper dbHelper)
            {
                // The full parameter hash goes to the procedure.
                DataTable dt=dbHelper.ExecuteProcedure("Web_QueryLoseOverFlowDetail", queryParams);
                return dt;
            }
            public override void AddSummaryItems(SummaryItemCollection items)
            {
                // These four result columns are totalled in the pager summary.
                items.Add("loseqty");
                items.Add("losetotal");
                items.Add("overflowtotal");
                items.Add("overflowqty");
            }
        }
    }
}
