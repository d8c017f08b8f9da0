/*
 * Serves the purchase query page. Initialize puts a pager data source, the warehouse name and
 * column-visibility flags into the page context. The flags come from the operator's buyReport
 * rights. The data source adds fixed procedure inputs to the page parameters, runs
 * Gp_QueryDayOrMonthEX23 and totals qty, total and taxtotal.
 */
using System;
using System.Data;
using System.Web;
using Galbenia.Web;
using Galbenia.XiWa;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer;
using Galbenia.XiWa.Script;
using CarpaServer.Service;
using CarpaServer.Sale;

namespace CarpaServer.Buy
{
    [NeedLogin]
    public class BuyQueryBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // The page parameters must contain ktypeid, because its value is converted to text
            // directly, with no default.
            string ktypeid = PageParams["ktypeid"].ToString();
            Context["BuyQueryDataSource"] = new BuyQueryDataSource(PageParams);
            Context["kFullName"] = SaleCxZxCxDataSourceHelper.getStockName(ktypeid);
            // A single authority object answers all four visibility checks, each telling the page
            // whether the operator may see that column.
            OperatorBillAuthority op = new OperatorBillAuthority(UserInfo.UserID, "buyReport");
            Context["qtyVisible"] = op.CanShow("qty");
            Context["priceVisible"] = op.CanShow("price");
            Context["totalVisible"] = op.CanShow("total");
            Context["taxtotalVisible"] = op.CanShow("taxtotal");
        }
    }

    [Serializable]
    public class BuyQueryDataSource : XWDbPagerDataSource
    {
        public BuyQueryDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            queryParams.CheckSetValue("sortfield", "");
            queryParams.CheckSetValue("sorttype", "");/*当sorttype查不到值时,默认值为""*/
            queryParams["QueryType"] = "buy";
            queryParams["DAY"] = "";
            // The procedure expects the range start under BEGINDate, so the page's startdate value
            // is copied to that key. DAY is passed empty.
            queryParams["BEGINDate"] = queryParams["startdate"];
            queryParams["OperatorID"] = UserInfo.UserID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Gp_QueryDayOrMonthEX23", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("total");
            items.Add("taxtotal");
        }
    }
}
