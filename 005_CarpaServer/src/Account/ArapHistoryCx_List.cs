/*
 * Backs the receivable/payable history list. The service puts a pager data source into the page
 * context. Before each query, the data source fills its parameters from page input and user
 * settings, then runs Web_QueryArApHistoryList. A separate helper class runs the same procedure
 * through a DbHelper it is given.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class ArapHistoryCx_ListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["ArapHistoryCx_ListDataSource"] = new ArapHistoryCx_ListDataSource(PageParams);
        }
    }

    [Serializable]
    public class ArapHistoryCx_ListDataSource : XWDbPagerDataSource
    {
        public ArapHistoryCx_ListDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams["stypeid"] = pageParams.GetValue<string>("stypeid", "");
            string sourceType = "00000";
            // btypeid defaults to "00000" when the user may see all units. Otherwise flag "a"
            // picks PublicManBty and any other flag picks PublicManBty2. A non-empty btypeid from
            // the page overrides both; for example, BtypeAll false, flag "b" and no btypeid gives
            // PublicManBty2.
            if (!UserConfig.BtypeAll) sourceType = queryParams["flag"].ToString() == "a" ? UserInfo.PublicManBty : UserInfo.PublicManBty2;
            if (!String.IsNullOrEmpty(queryParams.GetValue<string>("btypeid"))) sourceType = queryParams.GetValue<string>("btypeid");
            queryParams["btypeid"] = sourceType;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The dbHelper argument is not used; AppUtilsFunction runs the procedure with the
            // prepared queryParams.
            return AppUtilsFunction.ExecuteProcedure("Web_QueryArApHistoryList", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("sqtotal");
            items.Add("bqtotal");
            items.Add("qmtotal");
            items.Add("arlimit");
        }
    }

    public class ArapHistoryCx_ListDataSourceHelper
    {
        private DbHelper dbHelper;

        public ArapHistoryCx_ListDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            return GetResultTable(dbHelper.ExecuteProcedure("Web_QueryArApHistoryList", queryParams));
        }

        /// <summary>
        /// Returns the table it is given, unchanged.
        /// </summary>
        public DataTable GetResultTable(DataTable dt)
        {
            return dt;
        }
    }
}
