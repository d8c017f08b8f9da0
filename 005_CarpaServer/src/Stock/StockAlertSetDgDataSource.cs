/*
 * Supplies a paged grid that lists, for one ptypeid, the leaf stock rows the operator may manage,
 * with their alarm limits and summed quantity. The data source keeps the page parameters as its
 * query parameters. Each query is delegated to StockAlertSetDgDataSourceHelper, which builds and
 * runs one SQL statement.
 */
using System;
using System.Data;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;

namespace CarpaServer.Stock
{
    #region StockAlertSetDgDataSource
    [Serializable]
    public class StockAlertSetDgDataSource : XWDbPagerDataSource
    {

        public StockAlertSetDgDataSource(IHashObject pageParams) :
            base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }
        protected override System.Data.DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            StockAlertSetDgDataSourceHelper ma = new StockAlertSetDgDataSourceHelper(dbHelper);
            return ma.DoQuery(queryParams);
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Summary totals are requested for the summed quantity and the three limit columns.
            items.Add("sumqty");
            items.Add("upLimitqty");
            items.Add("downLimitqty");
            items.Add("orderqty");
        }
    }
    #endregion StockAlertSetDgDataSource

    #region StockAlertSetDgDataSourceHelper
    public class StockAlertSetDgDataSourceHelper
    {
        private DbHelper dbHelper;
        public StockAlertSetDgDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(System.Collections.Generic.IDictionary<string, Object> queryParams)
        {
            string kty_id = UserInfo.PublicManKty;
            // A PublicManKty of "00000" is replaced with an empty string before
            // AppUtils.GetRightLikeStr builds the LIKE pattern for k.typeid.
            if (kty_id == "00000")
                kty_id = "";

            dbHelper.AddParameter("@ptypeid", queryParams["ptypeid"]);
            dbHelper.AddParameter("@ktypeid", AppUtils.GetRightLikeStr(kty_id));
            dbHelper.AddParameter("@unit1", queryParams["unit1"]);
            dbHelper.AddParameter("@operatorid", UserInfo.UserID);
            // The left joins keep every stock row that passes the filters. When no StockAlarm or
            // goodsstocks row matches, isnull turns the limits and sumqty into 0. Only rows with
            // sonnum 0 that also appear in F_GetManKTypeAll for the operator are returned, sorted
            // by usercode. @unit1 is echoed back as a column.
            string sql = "select @unit1 as unit1,k.typeid,k.usercode,k.fullname,isnull(s.UplimitQty,0) as UplimitQty,isnull(s.DownLimitQty,0) as DownLimitQty,isnull(s.OrderQty,0) as OrderQty,isnull(g.qty,0) as sumqty ";
                   sql += "from stock k left join (select	ktypeid,isnull(UplimitQty,0) as UplimitQty,isnull(DownLimitQty,0) as DownLimitQty,isnull(OrderQty,0) AS OrderQty from StockAlarm where ptypeid = @ptypeid)s on k.typeid = s.ktypeid ";
                   sql += "left join (select	ktypeid,sum(qty) as qty from goodsstocks where ptypeid = @ptypeid group by ktypeid)g on g.ktypeid = k.typeid ";
                   sql += "where  k.sonnum = 0 and k.typeid like @ktypeid and k.typeid in (select typeid from dbo.F_GetManKTypeAll(@operatorid)) order by k.usercode";
            return GetResultDataTable(dbHelper.ExecuteSQL(sql));
        }

        /// <summary>
        /// Returns the table unchanged.
        /// </summary>
        public DataTable GetResultDataTable(DataTable dt)
        {  
            return dt;
        }
    }
    #endregion StockAlertSetDgDataSourceHelper
}
