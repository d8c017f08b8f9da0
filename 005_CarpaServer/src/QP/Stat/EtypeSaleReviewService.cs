/*
 * Produces an employee sales review. The page service stores an EtypeSaleDataSource and passes
 * isAllot through to the page unchanged. The data source fills a default bill-type list when none
 * was chosen, adds the current user, and runs Qp_Web_EtypeSaleReview with the whole parameter set.
 * Seven sales, cost, return, discount and margin columns get summary totals.
 */
using System;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Base;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Stat
{   
    [NeedLogin]
    public class EtypeSaleReviewService : PageService
    {

        public override void Initialize()
        {
            base.Initialize();

            Context["etypesalesource"] = new EtypeSaleDataSource(base.PageParams);

            Context["isAllot"] = PageParams["isAllot"];
       
        }

    }

    [Serializable()]
    public class EtypeSaleDataSource : XWDbPagerDataSource
    {
        public EtypeSaleDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;

            // An empty bill type filter gets the default list "11,141,45,305,160". billtype must
            // be present and not null, since ToString is called on it.
            if (string.IsNullOrEmpty(queryParams["billtype"].ToString()))
            {
                queryParams["billType"] = "11,141,45,305,160";
            }

            // The operator always comes from the logged-in user.
            queryParams["OperatorID"] = UserInfo.UserID;
        }


        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Qp_Web_EtypeSaleReview", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("saletotal");
            items.Add("salecost");
            items.Add("salebacktotal");
            items.Add("salebackcost");
            items.Add("preferencemoney");
            items.Add("backtotal");
            items.Add("maoli");
        }
    }


}
