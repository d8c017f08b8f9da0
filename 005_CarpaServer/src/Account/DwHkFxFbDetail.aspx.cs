/*
 * Detail-level counterpart of DwHkFxFb. The data source clears the sort order, stamps the operator
 * id and runs Web_MoneyBtypeXiangDetail, summing sum_total and nsum_total. No bill types are
 * filtered here.
 */
using System;

using System.Data;
using System.Data.SqlClient;

using Galbenia.Web.Script;
using Galbenia.XiWa.Script;



namespace CarpaServer.Account 
{
    [NeedLogin]
    public class DwHkFxFbDetailService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            this.Context["DwHkFxFbDetailDataSource"] = new DwHkFxFbDetailDataSource(this.PageParams);
            this.Context["IsForeignCurrency"] = SysData.IsForeignCurrency;
        }
    }

    [Serializable]
    public class DwHkFxFbDetailDataSource : XWDbPagerDataSource
    {
        public DwHkFxFbDetailDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // queryParams shares the page parameter object, so these assignments replace any
            // szOrderBy or OperatorID sent by the page.
            queryParams = pageParams;
            queryParams["szOrderBy"] = "";
            queryParams["OperatorID"] = UserInfo.UserID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_MoneyBtypeXiangDetail", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("sum_total");
            items.Add("nsum_total");
        }
    }
}
