/*
 * Supplies a paged report whose rows come from AccountYearRepDataSourceHelper, run with the page
 * parameters captured when the source is built, and asks for ten named result columns to be
 * totalled.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.Account
{
    [Serializable]
    public class AccountYearRepDataSource : XWDbPagerDataSource
    {
        /// <summary>
        /// The connection string is taken from the current user, and the page parameters are kept
        /// so that every paged query reuses them.
        /// </summary>
        public AccountYearRepDataSource(IHashObject pageParams) : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            AccountYearRepDataSourceHelper helper = new AccountYearRepDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
        /// <summary>
        /// Each name is a result column to be totalled.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("1");
            items.Add("2");
            items.Add("3");
            items.Add("4");
            items.Add("5");
            items.Add("6");
            items.Add("7");
            items.Add("8");
            items.Add("initotal");
            items.Add("alltotal");
        }
    }
}
