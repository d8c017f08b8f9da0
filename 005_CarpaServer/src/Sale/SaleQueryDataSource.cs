/*
 * Data source for the salesperson sales statistics: the constructor prepares the page parameters
 * for Gp_QueryDayOrMonthEX23, and DoQuery passes them on, with five quantity and total columns
 * summed.
 */
using System;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;
using Galbenia.XiWa;
namespace CarpaServer.Sale
{
    /// <summary>
    /// 销售员销售统计表
    /// </summary>
    [Serializable]
    public class SaleQueryDataSource : XWDbPagerDataSource
    {
        public SaleQueryDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams.CheckSetValue("sortfield", "");
            queryParams.CheckSetValue("sorttype", "");
            queryParams["QueryType"] = "sale";
            queryParams["DAY"] = "";
            // BEGINDate copies startdate. The lines around it fix QueryType to "sale", set DAY to
            // empty and set OperatorID to the current user, overriding whatever the page sent.
            queryParams["BEGINDate"] = queryParams["startdate"];
            queryParams["OperatorID"] = UserInfo.UserID;
        }

        protected override System.Data.DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            DataTable dt = AppUtilsFunction.ExecuteProcedure("Gp_QueryDayOrMonthEX23", queryParams);
            return dt;
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("total");
            items.Add("taxtotal");
            items.Add("nqty");
            items.Add("fzsl");           
        }
    }
}
