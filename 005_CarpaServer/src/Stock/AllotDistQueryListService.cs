/*
 * Serves the allotment distribution query page. Initialize places the pager data source in Context
 * and masks cost price with **** when LIMIT_CHECKCOSTPRICE is false. The data source runs
 * Web_QueryADistList, fetching 10 rows per page on screen but everything when reporting. It treats
 * every column from index 4 onward as per-customer data in groups of five, both for summing and
 * for building the expandable column headers.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Stock
{
    [Galbenia.Web.Script.NeedLogin]
    public class AllotDistQueryListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["allotDistQueryListDataSource"] = new allotDistQueryListDataSource(PageParams);
            Context["showCostPrice"] = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }
    }
    [Serializable]
    public class allotDistQueryListDataSource : XWDbPagerDataSource, IPagerDataColumnExpand
    {
        /// <summary>
        /// Columns before this index are fixed. From here on, each customer contributes five
        /// consecutive columns, the first named with the 入库数量 suffix.
        /// </summary>
        private const int cCustomerColumnStartIndex = 4;
        public allotDistQueryListDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            FieldNameIgnoreCase = false;
            queryParams = pageParams;
            queryParams["showje"] = "1";
            queryParams["showdbc"] = "1";
            queryParams["intBpageNo"] = 1;
            AppUtils.setDefaultValue(queryParams, "ptypeid", UserInfo.PublicManPty);
            AppUtils.setDefaultValue(queryParams, "etypeid", UserInfo.PublicManEty);
            queryParams.CheckSetValue("stypeid", UserInfo.StypeID);
            queryParams["OperatorId"] = UserInfo.UserID;
        }

        protected override System.Data.DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            // Paging values are computed at query time because IsReporting decides them; the key
            // copies rename page fields to the procedure's parameter names.
            queryParams["bCount"] = ResultCount();
            queryParams["aPageNo"] = ResultPageNo();
            queryParams["inKTypeId"] = queryParams["ktypeid"];
            queryParams["outKTypeId"] = queryParams["ktypeid1"];
            queryParams["showTotal"] = queryParams["showje"];
            queryParams["showQtyCj"] = queryParams["showdbc"];
            return AppUtilsFunction.ExecuteProcedure("Web_QueryADistList", queryParams);
        }

        /// <summary>
        /// 查询最大返回行数，报表时不限制行数
        /// </summary>
        /// <returns></returns>
        private int ResultCount()
        {
            return IsReporting ? 9999999 : 10;
        }

        /// <summary>
        /// 查询页码，报表时要求查询全部数据，所以请求第一页即可
        /// </summary>
        /// <returns></returns>
        private int ResultPageNo()
        {
            return IsReporting ? 1 : queryParams.GetValue<int>("intBpageNo", 0);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            System.Data.DataTable d = QueryData;

            for (int i = cCustomerColumnStartIndex; i < TableColumnCount; i++)
            {
                items.Add(d.Columns[i].ColumnName);
            }
            // The customer count comes from ktypeid1ids; Convert.ToInt32 yields 0 when that value
            // is null.
            items.Add("_customercount", Convert.ToInt32(queryParams["ktypeid1ids"])); //客户数量
        }

        /// <summary>
        /// 列扩展
        /// </summary>
        public void ExpandColumn(ColumnExpandInfo info)
        {
            System.Data.DataTable d = QueryData;
            info.Name = "Customer";
            // Steps five columns per customer. For example, column 4 named 店A入库数量 loses its last
            // four characters to give the caption 店A. The fields 店A入库数量, 店A入库金额, 店A出库数量, 店A出库金额
            // and 店A调数量差 are then registered. A caption already present is skipped, so its fields
            // are not added twice.
            for (int i = cCustomerColumnStartIndex; i < TableColumnCount; i += 5)
            {
                string columnName = d.Columns[i].ColumnName; //客户名称
                //去除最后4个“入库数量”四个字
                columnName = columnName.Substring(0, columnName.Length - 4);
                if (info.Captions.Contains(columnName))
                {
                    continue;
                }
                info.Captions.Add(columnName);
                info.DataFields.Add(columnName + "入库数量");
                info.DataFields.Add(columnName + "入库金额");
                info.DataFields.Add(columnName + "出库数量");
                info.DataFields.Add(columnName + "出库金额");
                info.DataFields.Add(columnName + "调数量差");
            }
        }
    }
}
