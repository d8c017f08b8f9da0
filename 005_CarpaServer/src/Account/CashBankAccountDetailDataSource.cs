/*
 * Pages ledger detail rows produced by CashBankAccountDetailDataSourceHelper from the page
 * parameters and asks for the Increase and Reduce columns to be totalled.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.Account
{
    [Serializable]
    [DelayQuery]
    public class CashBankAccountDetailDataSource : XWDbPagerDataSource
    {
        public CashBankAccountDetailDataSource(IHashObject pageParams) : base(AppUtils.UserInfo.ConnectionString)
        {
            // Page parameters are kept so every paged query reads the same filters.
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            CashBankAccountDetailDataSourceHelper helper = new CashBankAccountDetailDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("Increase");
            items.Add("Reduce");
        }
    }
}
