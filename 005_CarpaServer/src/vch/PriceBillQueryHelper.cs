/*
 * Paged data source shared by the ask-price and quote-price bill lists. DoQuery picks the stored
 * procedure from the type parameter and passes the whole parameter collection, with OperatorID set
 * to the current user. AddSummaryItems totals five amount columns.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Vch
{
    [Serializable]
    public class PriceBillQueryHelper : XWDbPagerDataSource
    {
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("Total");
            items.Add("TaxTotal");
            items.Add("NTOTAL");
            items.Add("ntaxtotal");
        }

        public PriceBillQueryHelper(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["OperatorID"] = UserInfo.UserID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // Only type quotepricebill selects the quote procedure. A missing type or any other
            // value falls through to the ask-price procedure.
            switch (queryParams.GetValue<string>("type", ""))
            {
                case "quotepricebill":
                    return AppUtilsFunction.ExecuteProcedure("Qp_Web_QuotePriceBillQuery", queryParams);

                default:
                    return AppUtilsFunction.ExecuteProcedure("Qp_Web_AskPriceBillQuery", queryParams);
            }            
        }
    }
}
