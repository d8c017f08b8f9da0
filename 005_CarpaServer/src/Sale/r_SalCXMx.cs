/*
 * Serves a paged sales-cost detail list. The page service puts into Context the user's row-count
 * setting, the two dates from the page parameters, a cost-price mask and a data source. The data
 * source hands each query to a helper, which calls Web_SaleCost and returns its table unchanged.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Sale
{
    [NeedLogin]
    public class SaleCostCxMxService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["userDeRowCount"] = UserInfo.UserDeRowCount;
            Context["SaleCostCxMxDataSource"] = new SaleCostCxMxDataSource(this.PageParams);
            Context["startdate"] = PageParams["startdate"].ToString();
            Context["enddate"] = PageParams["enddate"].ToString();
            // Users with the cost-price right get an empty string; all others get the mask "****".
            Context["showCostPrice"] = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }
    }

    [Serializable]
    public class SaleCostCxMxDataSource : XWDbPagerDataSource
    {
        public SaleCostCxMxDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            SaleCostCxMxDataSourceHelper dh = new SaleCostCxMxDataSourceHelper(dbHelper);

            return dh.DoQuery(queryParams);
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            //对需要默认合计的字段
            items.Add("qty");
            items.Add("profit");
            items.Add("sharefee");
        }
    }
    public class SaleCostCxMxDataSourceHelper
    {
        DbHelper dbHelper;

        public SaleCostCxMxDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public System.Data.DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            // The arguments are passed by position and must match the procedure's parameter order:
            // user ID, the two dates, five empty strings, the literal "2", qtytype and
            // billnumberid.
            return GetResultDataTable(dbHelper.ExecuteProcedure("Web_SaleCost", UserInfo.UserID, queryParams["startdate"], queryParams["enddate"], "", "", "", "", "", "2",queryParams["qtytype"],queryParams["billnumberid"]));
        }

        /// <summary>
        /// Returns the procedure's table exactly as it came back.
        /// </summary>
        public System.Data.DataTable GetResultDataTable(System.Data.DataTable dt)
        {
            return dt;
        }
    }
}
