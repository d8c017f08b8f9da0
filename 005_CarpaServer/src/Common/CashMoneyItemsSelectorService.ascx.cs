/*
 * Provides a logged-in selector of cash money items. The page gets a title chosen by flag and a
 * pager data source that calls Web_SearchCashMoneyItems for the current operator.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Common
{
    [NeedLogin]
    public class ACCashMoneyItemsSelectorService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // A flag of 0, or no flag at all, picks the main-table title; any other value picks
            // the attached-table title.
            Context["title"] = PageParams.GetValue("flag", 0) == 0 ? "主表项目选择" : "附表项目选择";
            Context["CashMoneyItemsDataSource"] = new CashMoneyItemsDataSource(PageParams);
        }

    }

    [Serializable]
    class CashMoneyItemsDataSource : XWDbPagerDataSource
    {
        internal CashMoneyItemsDataSource(IHashObject pageParams) : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // stypeid is settled from the user's StypeID through CheckSetValue before it is read
            // back as a parameter.
            queryParams.CheckSetValue("stypeid", UserInfo.StypeID);
            dbHelper.AddParameter("@chvOperatorID", UserInfo.UserID);
            dbHelper.AddParameter("@stypeid", queryParams["stypeid"]);
            dbHelper.AddParameter("@flag", queryParams["flag"]);
            return dbHelper.ExecuteProcedure("Web_SearchCashMoneyItems");
        }
    }
}
