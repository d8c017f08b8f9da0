/*
 * Builds the in/out stock report with one column group per warehouse. The source runs
 * Web_InOutStockTotalBase. Its result has five fixed leading columns followed by dynamic
 * per-warehouse columns. AddSummaryItems and ExpandColumn both read the already-loaded QueryData,
 * so they depend on the query having run first. One totals the dynamic columns; the other turns
 * their names into captions and field groups.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Service;

namespace CarpaServer.Stock
{
    /// <summary>
    /// 进销存报表(3.6.2.16)
    /// </summary>
    [NeedLogin]
    public class KinOutStockListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["inOutStockDataSource"] = new QueryInOutKtypePagerSource(base.PageParams);
        }
    }

    [Serializable]
    public class QueryInOutKtypePagerSource : XWDbPagerDataSource, IPagerDataColumnExpand
    {
        /// <summary>
        /// Columns before this index are the fixed ones; every column from here on is dynamic.
        /// </summary>
        const int cCustomerColumnStartIndex = 5; //实际调出的数据集后进存基本提供的列数

        public QueryInOutKtypePagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.FieldNameIgnoreCase = false;

            queryParams = pageParams;
            // These keys are reset on each construction, so search and paging filters from the
            // page are cleared.
            queryParams["ptypeid"] = "";

            queryParams["intBpageNo"] = 1;
            queryParams["usercode"] = "";
            queryParams["fullname"] = "";
            queryParams["entrycode"] = "";
            queryParams["OperatorID"] = UserInfo.UserID;

            queryParams["ktypeid"] = "";
            queryParams["flag"] = "0";
            queryParams["Button"] = "0";
            queryParams["print"] = "0";

            queryParams.CheckSetValue("stypeid", UserInfo.StypeID);

            // A supplied unitconvert is kept, and otherwise "3" is used. Either way the value is
            // stored as a string.
            queryParams["unitconvert"] = queryParams.ContainsKey("unitconvert") ? queryParams.GetValue<string>("unitconvert", "3") : "3"; 
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return dbHelper.ExecuteProcedure("Web_InOutStockTotalBase", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            DataTable table = QueryData;

            // Every dynamic column except "计量单位" gets a total.
            for (int i = cCustomerColumnStartIndex; i < base.TableColumnCount; i ++)
            {
                if (table.Columns[i].ColumnName.Equals("计量单位"))
                {
                    continue;
                }
                items.Add(table.Columns[i].ColumnName);
            }

            // A customer count from StockUtils.GetUserManBaseCount is added for the user's
            // warehouses of kind "K" under the current stypeid.
            items.Add("_customercount", StockUtils.GetUserManBaseCount(UserInfo.UserID, "K", UserInfo.PublicManKty, queryParams.GetValue<string>("stypeid")));
        }

        public void ExpandColumn(ColumnExpandInfo info)
        {
            DataTable table = QueryData;
            info.Name = "Customer";

            // The loop steps three columns at a time and drops the last two characters of each
            // name to form a caption. For example, "总仓数量" becomes "总仓" and registers "总仓数量",
            // "总仓入库", "总仓出库" and "总仓库存". Empty and repeated captions are skipped.
            for (int i = cCustomerColumnStartIndex; i < base.TableColumnCount; i += 3)
            {
                string colTitle = table.Columns[i].ColumnName;
                colTitle = colTitle.Substring(0, colTitle.Length - 2);

                if (info.Captions.Contains(colTitle) || string.Equals(colTitle, string.Empty))
                {
                    continue;
                }

                info.Captions.Add(colTitle);
                info.DataFields.Add(colTitle + "数量");
                info.DataFields.Add(colTitle + "入库");
                info.DataFields.Add(colTitle + "出库");
                info.DataFields.Add(colTitle + "库存");
            }
        }
    }
}
