/*
 * Prepares a stock distribution list. Initialize reads a three-character display format from the
 * distributingshowformat table and copies its digits into the page parameters as fzsl, cbjj and
 * cbje. It then sets column visibility flags from that format, the operator's bill authority and
 * user settings. StockDistributingListDataSource runs Web_QueryStockDistributingList with those
 * parameters, and its summary and column-expansion methods walk the per-stock columns that start
 * at index 16. The format digits must be in the parameters before the data source is built,
 * because ExpandColumn sums them to get the width of each stock's column group.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using CarpaServer.Service;

namespace CarpaServer.Stock
{
    [NeedLogin]
    public class StockDistributingListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            //分布查询统一国际化显示格式
            string format = GetFormatString();
            // Each character is parsed later as an int digit, and a stored value shorter than
            // three characters makes Substring throw. With no row, the default 011 gives fzsl 0,
            // cbjj 1 and cbje 1.
            base.PageParams["fzsl"] = format.Substring(0, 1);
            base.PageParams["cbjj"] = format.Substring(1, 1);
            base.PageParams["cbje"] = format.Substring(2, 1);

            Context["StockDistributingListDataSource"] = new StockDistributingListDataSource(base.PageParams);
            // Users without the cost-price right get the mask text ****; everyone else gets an
            // empty string.
            Context["replaceText"] = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";

            //判断是否有权限查看相应列
            OperatorBillAuthority authority = new OperatorBillAuthority(UserInfo.UserID, "stockDistributing");
            Context["dwgxVisible"] = authority.CanShow("dwgx") && UserConfig.IfUsePUnitRate;
            // The price and total columns show only when the authority allows them and the
            // matching format digit is 1.
            Context["priceVisible"] = authority.CanShow("price") && format.Substring(1, 1) == "1";
            Context["totalVisible"] = authority.CanShow("total") && format.Substring(2, 1) == "1";
            Context["shownqty"] = UserConfig.DoubleUnit;
        }

        private string GetFormatString()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                DataTable showFormat = dbHelper.ExecuteSQL("select value from distributingshowformat");
                // Only the first row of the table is read; an empty table falls back to 011.
                if ( showFormat.Rows.Count== 0) return "011";
                return showFormat.Rows[0]["value"].ToString();
            }
        }
    }

    [Serializable]
    public class StockDistributingListDataSource : XWDbPagerDataSource, IPagerDataColumnExpand
    {
        public StockDistributingListDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            base.FieldNameIgnoreCase = false;
            this.queryParams = pageParams;
            // Every time the data source is built, the search fields are reset to empty, the stock
            // page to 1 and ptypeid to the user's value, overwriting whatever the page sent under
            // these keys.
            queryParams["intBpageNo"] = 1;
            queryParams["usercode"] = "";
            queryParams["fullname"] = "";
            queryParams["entrycode"] = "";
            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams["ptypeid"] = UserInfo.PublicManPty;
            //部门
            queryParams.CheckSetValue("stypeid", "");
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            try
            {
                // PageRows is set very high so that all product rows come back in one page. Stock
                // columns are paged ten at a time, with StockPageNo taken from intBpageNo.
                this.queryParams["PageRows"] = 9999999;
                this.queryParams["StockPageRows"] = 10;
                this.queryParams["GoPageNo"] = 1;
                this.queryParams["Flag"] = 1;
                this.queryParams["Index"] = 1;
                this.queryParams["Sort"] = "ASC";
                queryParams.CheckSetValue("ptypeid", UserInfo.PublicManPty);
                this.queryParams["StockPageNo"] = this.queryParams["intBpageNo"];
                this.queryParams["srcKTypeId"] = this.queryParams["ktypeid"];
                // unitconvert falls back to 3 when the key is missing.
                this.queryParams["unitconvert"] = queryParams.ContainsKey("unitconvert") ? queryParams.GetValue<string>("unitconvert", "3") : "3";

                string storedProcedureName = "Web_QueryStockDistributingList";
                // For reports, all stock columns come back on one page instead of ten per page.
                if (this.IsReporting)
                {
                    this.queryParams["StockPageNo"] = 1;
                    this.queryParams["StockPageRows"] = 9999999;
                }

                DataTable table = dbHelper.ExecuteProcedure(storedProcedureName, this.queryParams);
                table.Columns.Remove("ptypeid");
                return table;
            }
            catch
            {

                // Any exception thrown in the block above is replaced by one that carries a fixed
                // error message.
                throw new Exception("系统执行出错，请检查！");
            }

        }

        /// <summary>
        /// Index of the first per-stock column in the query result; both AddSummaryItems and
        /// ExpandColumn start their loops here.
        /// </summary>
        private const int cCustomerColumnStartIndex = 16;//表格开始的列
        
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            DataTable table = this.QueryData;
            items.Add("总计账面库存");
            items.Add("总计成本金额");          
            // Every column from index 16 onward is totalled, except those whose names end in the
            // average-cost suffix or in unitname.
            for (int i = cCustomerColumnStartIndex; i < this.TableColumnCount; i++)
            {
                if (table.Columns[i].ColumnName.EndsWith("成本均价") || table.Columns[i].ColumnName.EndsWith("unitname"))
                    continue;
                items.Add(table.Columns[i].ColumnName);

            }
            // _customercount carries kcount from the query parameters, which must be present and
            // convertible to an int.
            items.Add("_customercount", Convert.ToInt32(this.queryParams["kcount"]));
        }

        #region IPagerDataColumnExpand 成员

        public void ExpandColumn(ColumnExpandInfo info)
        {
            DataTable table = this.QueryData;
            info.Name = "Customer";
            // Each stock's group is one stock-quantity column plus one column per format digit
            // that is 1. With the default 011 this is 0+1+1+1 = 3, so the loop visits indexes 16,
            // 19, 22 and so on.
            int extendColCount = int.Parse(this.queryParams["fzsl"].ToString()) +
                int.Parse(this.queryParams["cbjj"].ToString()) + 
                int.Parse(this.queryParams["cbje"].ToString())+1;
            
            for (int i = cCustomerColumnStartIndex; i < this.TableColumnCount; i += extendColCount)
            {
                string columnName = table.Columns[i].ColumnName;
                // The first column of each group is expected to end with the four-character
                // stock-quantity suffix. Stripping it leaves the stock name used as the caption; a
                // repeated or empty name is skipped.
                columnName = columnName.Substring(0, columnName.Length - 4); //账面库存 4位
                if (info.Captions.Contains(columnName) || string.Equals(columnName, string.Empty))
                    continue;
                info.Captions.Add(columnName);
                info.DataFields.Add(columnName + "账面库存");
                // The floating-quantity field is listed when double units are on, or whenever the
                // data is not being reported.
                if (UserConfig.DoubleUnit || !this.IsReporting)
                {
                    info.DataFields.Add(columnName + "浮动数量");
                }
               info.DataFields.Add(columnName + "成本均价");
               info.DataFields.Add(columnName + "成本金额");
           }
        }
        #endregion
    }
}
