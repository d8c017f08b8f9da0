/*
 * Serves a stock transfer distribution query page. The service sets visibility flags from showje
 * and showdbc plus a cost mask, and hands an allotDistQueryLineDataSource to the page. The data
 * source renames page parameters for Web_QueryADistLine, then lays out the result by position,
 * from column 4, into per-warehouse groups and totals.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.Stock
{
    [NeedLogin]
    public class AllotDistQueryLineService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["showje"] = (PageParams["showje"].ToString() == "1" ? true : false);
            Context["showdbc"] = (PageParams["showdbc"].ToString() == "1" ? true : false);
            Context["showCostPrice"] = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Context["allotDistQueryLineDataSource"] = new allotDistQueryLineDataSource(PageParams);
        }
    }


    [Serializable]
    public class allotDistQueryLineDataSource : XWDbPagerDataSource, IPagerDataColumnExpand
    {
        private const int cCustomerColumnStartIndex = 4;

        public allotDistQueryLineDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            FieldNameIgnoreCase = false;
            queryParams = pageParams;
            queryParams["intBpageNo"] = 1;
            AppUtils.setDefaultValue(queryParams, "ptypeid", UserInfo.PublicManPty);
            queryParams.CheckSetValue("stypeid", UserInfo.StypeID);
            queryParams["OperatorId"] = UserInfo.UserID;//操作员权限
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // Normal paging requests 10 rows of page intBpageNo, or page 0 if it is absent.
            // Printing or export requests 9999999 rows from page 1, so everything returns at once.
            queryParams["bCount"] = ResultCount();
            queryParams["aPageNo"] = ResultPageNo();
            // The procedure takes ktypeid as the inbound warehouse and ktypeid1 as the outbound
            // one.
            queryParams["inKTypeId"] = queryParams["ktypeid"];
            queryParams["outKTypeId"] = queryParams["ktypeid1"];
            queryParams["showTotal"] = queryParams["showje"];
            queryParams["showQtyCj"] = queryParams["showdbc"];
            return AppUtilsFunction.ExecuteProcedure("Web_QueryADistLine", queryParams);
        }

        private int ResultCount()
        {
            if (!IsReporting) return 10;
            return 9999999;
        }

        private int ResultPageNo()
        {
            if (!IsReporting) return queryParams.GetValue<int>("intBpageNo", 0);
            return 1;
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            DataTable dt = QueryData;
            for (int i = cCustomerColumnStartIndex; i < TableColumnCount; i++)
            {

                items.Add(dt.Columns[i].ColumnName);
            }
            // "_customercount" is ktypeid1ids converted to an integer; a non-numeric value throws.
            items.Add("_customercount", Convert.ToInt32(queryParams["ktypeid1ids"]));

        }

        public void ExpandColumn(ColumnExpandInfo info)
        {
            // A group has up to five columns. Hiding amounts (showje "0") removes two and hiding
            // the difference (showdbc "0") removes one, so hiding both gives a step of 2.
            int iNum = 5;
            if (queryParams["showje"].ToString() == "0")
                iNum -= 2;
            if (queryParams["showdbc"].ToString() == "0")
                iNum--;
            DataTable dt = QueryData;
            info.Name = "Customer";
            for (int i = cCustomerColumnStartIndex; i < TableColumnCount; i += iNum)
            {
                string name = dt.Columns[i].ColumnName;
                // Strips the last four characters of each group's first column, so "A入库数量" gives
                // "A". All five fields are still added, whatever columns are hidden.
                name = name.Substring(0, name.Length - 4);
                if (info.Captions.Contains(name)) continue;
                info.Captions.Add(name);
                info.DataFields.Add(name + "入库数量");
                info.DataFields.Add(name + "入库金额");
                info.DataFields.Add(name + "出库数量");
                info.DataFields.Add(name + "出库金额");
                info.DataFields.Add(name + "调数量差");
            }
        }
    }
}
