/*
 * Pager data source for commission line data. It adds the operator, copies type into mtype, sets a
 * default sort, runs Web_NewJCommissionLineQuery, and sums ten quantity and total columns.
 */
using System;

using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

using System.Data;

namespace CarpaServer.Commission
{
    [Serializable]
    public class JCommissionLineDataSource : XWDbPagerDataSource
    {
        public JCommissionLineDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;

            this.queryParams["OperatorID"] = UserInfo.UserID;
            this.queryParams["mtype"] = this.queryParams["type"];
            // Every construction clears the sort field and sets ascending order, replacing any
            // sort values in the page parameters.
            this.queryParams["sortFild"] = "";
            this.queryParams["sortType"] = "asc";
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
           return AppUtilsFunction.ExecuteProcedure("Web_NewJCommissionLineQuery", this.queryParams);
        }

        public override void AddSummaryItems(Galbenia.Web.Script.SummaryItemCollection items)
        {
            // The summed fields come in qty/total pairs for five groups.
            items.Add("sqnojsqty");
            items.Add("sqnojstotal");
            items.Add("qmnojsqty");
            items.Add("qmnojstotal");
            items.Add("fhqty");
            items.Add("fhtotal");
            items.Add("thqty");
            items.Add("thtotal");
            items.Add("jsqty");
            items.Add("jstotal");
        }
    }
}
