/*
 * A paged data source for a sale cost list. It runs Web_SaleCostList with the page parameters and
 * sums seven quantity and money columns.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Carpa;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Sale
{
    [Serializable]
    public class SaleCostCxDataSource : XWDbPagerDataSource
    {
        public SaleCostCxDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            this.queryParams["OperatorId"] = UserInfo.UserID;
            // These fixed values override any page values: report mode "1" and BillNumberId 0.
            // chvDX is then copied from dx, which must be present.
            this.queryParams["RepMode"] = "1";
            this.queryParams["BillNumberId"] = 0;
            this.queryParams["chvDX"] = this.queryParams["dx"];
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_SaleCostList", this.queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("totalqty");
            items.Add("zqtotalmoney");
            items.Add("xstotal");
            items.Add("taxtotal");
            items.Add("costtotal");
            items.Add("maoli");
            items.Add("sharefee");
        }
    }
}
