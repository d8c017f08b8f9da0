/*
 * Builds the cargo distribution line page. Initialize reads a three-character switch string from
 * the distributingshowformat table, splits it into three page flags and passes the page parameters
 * to a paged data source. The data source renames those parameters to the argument names of
 * Web_QueryCargoDistributeLine, runs it and keeps its output values in data. It then reads the
 * result's column layout, where group columns start at index 7 in blocks of four, to build summary
 * items and expandable column groups.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Service;

namespace CarpaServer.Stock
{
    [NeedLogin]
    public class CargoDistributeinputLineService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // Each flag is read by position, so the stored value must hold at least three
            // characters or Substring throws.
            string switchs = GetFormatString();
            PageParams["fzsl"] = switchs.Substring(0, 1);//在调拨查询中是否需要显示浮动数量
            PageParams["cbjj"] = switchs.Substring(1, 1);//在调拨查询中是否需要显示成本均价
            PageParams["cbje"] = switchs.Substring(2, 1);//在调拨查询中是否需要显示成本金额

            Context["CargoDistributeinputLineDataSource"] = new CargoDistributeinputLineDataSource(PageParams);
            // Users with the cost price right get an empty replacement text; all others get four
            // asterisks instead.
            Context["replaceText"] = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Context["shownqty"] = UserConfig.DoubleUnit;
            OperatorBillAuthority authority = new OperatorBillAuthority(UserInfo.UserID, "cargoDistributing");

        }
        private string GetFormatString()
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                DataTable dt = db.ExecuteSQL("select value from distributingshowformat");
                // With no stored row the switches default to "011", so fzsl becomes "0" and cbjj
                // and cbje become "1".
                if (dt.Rows.Count == 0)
                    return "011";
                // Only the first row is read; any further rows are ignored.
                return dt.Rows[0]["value"].ToString();
            }
        }
    }

    [Serializable]
    public class CargoDistributeinputLineDataSource : Galbenia.XiWa.Script.XWDbPagerDataSource, IPagerDataColumnExpand
    {
        /// <summary>
        /// The result table is kept out of serialization.
        /// </summary>
        [NonSerialized]
        private DataTable table = null;
        /// <summary>
        /// data is kept, and it holds the procedure's output values, including the colCount that
        /// AddSummaryItems reads.
        /// </summary>
        [NeedSerialized]
        private IHashObject data = new HashObject();
        /// <summary>
        /// Index of the first group column; the columns before it are fixed, and from here on
        /// columns come in blocks of four.
        /// </summary>
        private const int cCustomerColumnStartIndex = 7;
        public CargoDistributeinputLineDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            FieldNameIgnoreCase = false;
            queryParams = pageParams;
            queryParams["intBpageNo"] = 1;
            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams.CheckSetValue("stypeid", "");
            queryParams["unitconvert"] = 3;
            queryParams["colcount"] = 0;
            queryParams["showzeroqty"] = "0";
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // PageRows and GoPageNo are fixed, while the stock columns are paged ten at a time,
            // with StockPageNo following intBpageNo.
            queryParams["PageRows"] = 9999999;
            queryParams["StockPageRows"] = 10;
            queryParams["GoPageNo"] = 1;
            queryParams["Flag"] = 1;
            queryParams["Index"] = 1;
            queryParams["Sort"] = "ASC";
            queryParams["StockPageNo"] = queryParams["intBpageNo"];
            queryParams["srcKTypeId"] = queryParams["ktypeid"];
            queryParams["szEntryCode"] = queryParams["entrycode"];
            queryParams["PTypeIdMx"] = queryParams["ptypeid"];
            string procName = "Web_QueryCargoDistributeLine";
            // When reporting, StockPageNo is forced to 1 and StockPageRows is raised from 10 to
            // 9999999 in place of the current page.
            if (IsReporting)
            {
                queryParams["StockPageNo"] = 1;
                queryParams["StockPageRows"] = 9999999;
            }
            // Output parameters land in data, so DoQuery has to run before AddSummaryItems reads
            // colCount.
            table = dbHelper.ExecuteProcedureAndOutputParameter(procName, out data, queryParams);
            table.Columns.Remove("ptypeid");
            return table;
        }
        /// <summary>
        /// 动态添加总计
        /// </summary>
        /// <param name="items"></param>
        public override void AddSummaryItems(Galbenia.Web.Script.SummaryItemCollection items)
        {
            DataTable dt = QueryData;
            items.Add("总计账面库存");
            items.Add("总计成本金额");
            items.Add("总计浮动数量");
            // Average cost columns are skipped, so each block of four adds three items; with 15
            // columns, indexes 7 to 14 give six items.
            for (int i = cCustomerColumnStartIndex; i < TableColumnCount; i++)
            {
                if (dt.Columns[i].ColumnName.EndsWith("成本均价")){
                }
                else
                    items.Add(dt.Columns[i].ColumnName);
            }
            items.Add("_customercount", data["colCount"]);
        }
        public void ExpandColumn(Galbenia.Web.Script.ColumnExpandInfo info)
        {
            DataTable dt = QueryData;
            info.Name = "Customer";
            // Stepping by four visits the first column of each block; with 15 columns that is
            // indexes 7 and 11. The last four characters are the field suffix, so cutting them
            // leaves the group caption, and a caption already seen is skipped.
            for (int i = cCustomerColumnStartIndex; i < TableColumnCount; i = i + 4)
            {
                string colName = dt.Columns[i].ColumnName;
                colName = colName.Substring(0, colName.Length - 4);  //去除字符串后4位
                if (info.Captions.Contains(colName))
                {
                    continue;
                }
                else
                {
                    info.Captions.Add(colName);
                    info.DataFields.Add(colName + "账面库存");
                    // The floating quantity field is left out only when reporting without double
                    // units.
                    if (UserConfig.DoubleUnit || !IsReporting)
                    {
                        info.DataFields.Add(colName + "浮动数量");
                    }
                    info.DataFields.Add(colName + "成本均价");
                    info.DataFields.Add(colName + "成本金额");
                }
            }
        }
    }
}
