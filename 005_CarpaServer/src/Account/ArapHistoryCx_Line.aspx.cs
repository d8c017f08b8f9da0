/*
 * Feeds a paged history grid. The service stores an ArapHistoryCx_LineDataSource built from the
 * page parameters. That source fills in filter defaults and the operator id, works out which btype
 * scope to query, and runs Web_QueryArApHistoryLine for each query. Four total columns are summed
 * into the summary row.
 */
using System;

using System.Data;
using System.Data.SqlClient;


using Galbenia.Web.Script;
using Galbenia.XiWa.Script;


namespace CarpaServer.Account
{
    /// <summary>
    /// ArAp历史查询
    /// </summary>
    [NeedLogin]
    public class ArapHistoryCx_LineService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            this.Context["ArapHistoryCx_LineDataSource"] = new ArapHistoryCx_LineDataSource(this.PageParams);
        }
    }

    [Serializable]
    public class ArapHistoryCx_LineDataSource : XWDbPagerDataSource
    {
        public ArapHistoryCx_LineDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // queryParams is the same object as the page parameters, so every value set below is
            // also seen through PageParams.
            queryParams = pageParams;

            queryParams.CheckSetValue("usercode", "");
            queryParams.CheckSetValue("fullname", "");

            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams.CheckSetValue("stypeid", "");
            
            // typeid starts as "00000". If the user may not see all units, flag "a" picks
            // PublicManBty and any other flag picks PublicManBty2. A non-empty btypeid overrides
            // either choice. Example: BtypeAll false, flag "b" and an empty btypeid give
            // PublicManBty2.
            string typeid = "00000";

            if (!UserConfig.BtypeAll)
                typeid = queryParams["flag"].ToString() == "a" ? UserInfo.PublicManBty : UserInfo.PublicManBty2;

            if (!string.IsNullOrEmpty(queryParams.GetValue<string>("btypeid")))
                typeid = queryParams.GetValue<string>("btypeid");

            queryParams["typeid"] = typeid;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_QueryArApHistoryLine", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("sqtotal");
            items.Add("bqtotal");
            items.Add("qmtotal");
            items.Add("arlimit");
        }
    }
}
