/*
 * Serves a login-only query of lend and borrow records by product. Initialize turns an empty
 * billtype into the wildcard % and stores a paged data source in the context. On each query the
 * data source hands its parameters to a helper, which calls GP_GetLendBorrowFromPtype with them in
 * a fixed positional order. The helper post-processes the rows when linetype is 2. Only qty is
 * totalled.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;
using Galbenia.Web.Ajax;

namespace CarpaServer.LendBorrow
{
    [NeedLogin]
    public class LineProductQueryService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // An empty billtype is replaced by % so the filter matches every bill type; any other
            // value is passed on unchanged.
            PageParams["billtype"] = PageParams["billtype"].ToString() == "" ? "%" : PageParams["billtype"];
            Context["LineProductQueryDataSource"] = new LineProductQueryDataSource(PageParams);
        }
    }
    [Serializable]
    public class LineProductQueryDataSource : XWDbPagerDataSource
    {
        public LineProductQueryDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // These fixed values overwrite whatever the page sent under the same keys, so sorting
            // is by qty ascending, zero rows are shown and linetype is 1.
            queryParams["linetype"] = 1;
            queryParams["isson"] = 1;
            queryParams["sortfield"] = "qty";
            queryParams["sorttype"] = "asc";
            queryParams["showzero"] = 1;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // A new helper is built on each query around the DbHelper that the base class
            // supplies.
            LineProductQueryDataSourceHelper helper = new LineProductQueryDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
        #region XWPagerDataSource Members
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
        }
        #endregion
    }

    public class LineProductQueryDataSourceHelper
    {
        private DbHelper dbHelper;
        public LineProductQueryDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            // Arguments are positional, so their order must match the procedure's parameter list,
            // with the user id first; linetype is passed once more as a string to choose the
            // post-processing.
            return GetResultTable(dbHelper.ExecuteProcedure("GP_GetLendBorrowFromPtype",
   UserInfo.UserID,
   queryParams["startdate"],
   queryParams["enddate"],
   queryParams["ptypeid"],
   queryParams["btypeid"],
   queryParams["etypeid"],
   queryParams["ktypeid"],
   queryParams["linetype"],
   queryParams["isson"],
   queryParams["sortfield"],
   queryParams["sorttype"],
   queryParams["showzero"],
   queryParams["billtype"],
   queryParams["billcode"],
   queryParams["stypeid"]), queryParams["linetype"].ToString());
        }

        public DataTable GetResultTable(DataTable dt, string linetype)
        {
            // Only linetype "2" adds a billname column, filled from each row's billtype, and
            // rewrites qty through FormatNumberZeroQty with 4. Other line types get the same table
            // back untouched, and in both cases the table passed in is the one returned.
            if (linetype == "2")
            {
                dt.Columns.Add("billname");
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    dt.Rows[i]["billname"] = AppUtils.ChkBillInfo(dt.Rows[i]["billtype"].ToString());
                    dt.Rows[i]["qty"] = AppUtils.FormatNumberZeroQty(dt.Rows[i]["qty"], 4);
                }
            }
            return dt;
        }
    }
}
