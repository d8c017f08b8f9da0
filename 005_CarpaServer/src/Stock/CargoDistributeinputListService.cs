/*
 * Builds the cargo distribution input page, whose grid shows goods columns followed by four
 * columns per customer. Initialize reads a three-flag display format from distributingshowformat
 * into PageParams and then creates the data source over those parameters. The data source runs
 * Web_QueryCargoDistributeList and keeps its output parameters in data. AddSummaryItems and
 * ExpandColumn then read QueryData from column index 8 on, so the query must run before either of
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using CarpaServer.Service;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stock
{
    [NeedLogin]
    public class CargoDistributeinputListService : PageService
    {
        /// <summary>
        /// 下面四个col不能只隐藏表格列，否则会造成数据错误，也不能在取出数据后不显示（因为许多地方引用了USERCONFIG）
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            string formatstr = GetFormatString();
            // Each character of the format is one flag, in the order fzsl, cbjj, cbje. The default
            // 011 gives 0, 1 and 1, and a stored value shorter than three characters makes
            // Substring throw.
            PageParams["fzsl"] = formatstr.Substring(0, 1);
            PageParams["cbjj"] = formatstr.Substring(1, 1);
            PageParams["cbje"] = formatstr.Substring(2,1);
            
            Context["CargoDistributeinputListDataSource"] = new CargoDistributeinputListDataSource(PageParams);
            // Without the cost price right, the page gets **** to show in place of costs.
            Context["replaceText"] = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            OperatorBillAuthority billAuthority = new OperatorBillAuthority(UserInfo.UserID, "cargoDistributing");
            Context["shownqty"] = UserConfig.DoubleUnit;
        }

        private string GetFormatString()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                DataTable table = dbHelper.ExecuteSQL("select value from distributingshowformat");
                if (table.Rows.Count == 0) return "011";
                return table.Rows[0]["value"].ToString();
            }
        }
    }


    [Serializable]
    public class CargoDistributeinputListDataSource : XWDbPagerDataSource, IPagerDataColumnExpand
    {
        [NeedSerialized]
        private IHashObject data = new HashObject();
        /// <summary>
        /// Index of the first customer column; the columns before it are the fixed goods columns.
        /// </summary>
        private const int cCustomerColumnStartIndex = 8;

        public CargoDistributeinputListDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            FieldNameIgnoreCase = false;
            this.queryParams = pageParams;
            this.queryParams["intBpageNo"] = 1;
            this.queryParams["usercode"] = "";
            this.queryParams["fullname"] = "";
            this.queryParams["entrycode"] = "";
            this.queryParams["OperatorID"] = UserInfo.UserID;
            this.queryParams["ptypeid"] = UserInfo.PublicManPty;
            this.queryParams.CheckSetValue("stypeid", "");
            this.queryParams["unitconvert"] = 3;
            this.queryParams["colcount"] = 0; 
        }

        override protected DataTable DoQuery(DbHelper dbHelper)
        {
            // PageRows is so large that all rows come back in one call, while stock paging is
            // driven separately by intBpageNo.
            this.queryParams["PageRows"] = 9999999;
            this.queryParams["StockPageRows"] = 10;
            this.queryParams["GoPageNo"] = 1;
            this.queryParams["Flag"] = 1;/*0是按客户,片区,部门选,1是按商品*/
            this.queryParams["Index"] = 1;
            this.queryParams["Sort"] = "ASC";
            queryParams.CheckSetValue("ptypeid", UserInfo.PublicManPty);
            this.queryParams["StockPageNo"] = this.queryParams["intBpageNo"];
            this.queryParams["srcKTypeId"] = this.queryParams["ktypeid"];

            string procname = "Web_QueryCargoDistributeList";
            // For reports the stock paging is widened to one very large page so that nothing is
            // cut off.
            if (IsReporting)
            {
                this.queryParams["StockPageNo"] = 1;
                this.queryParams["StockPageRows"] = 9999999;
            }
            // Output parameters are placed in data, where AddSummaryItems later reads colCount.
            DataTable dt = dbHelper.ExecuteProcedureAndOutputParameter(procname, out data, queryParams);
            dt.Columns.Remove("ptypeid");//if you must remove this column,please modify this XWDbPagerDataSource,otherwise,some display errors would occured such as asset duty displaying.
            return dt;
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            DataTable table = this.QueryData;
            
            items.Add("总计账面库存");
            items.Add("总计成本金额");
            items.Add("总计浮动数量");
            //累加客户到items
            for (int i = cCustomerColumnStartIndex; i < this.TableColumnCount; i++)
            {
                if (!table.Columns[i].ColumnName.EndsWith("成本均价"))
                {
                    items.Add(table.Columns[i].ColumnName);
                }
            }
            // The customer count comes from the procedure's colCount output, not from counting
            // columns.
            items.Add("_customercount", data["colCount"]);
        }

        #region IPagerDataColumnExpand 成员

        public void ExpandColumn(ColumnExpandInfo info)
        {
            DataTable table = this.QueryData;
            info.Name = "Customer";
            //循环处理表格各个客户列
            for (int i = cCustomerColumnStartIndex; i < this.TableColumnCount; i += 4)
            {
                // 假设客户名称相同（现实中应避免但仍可能有同名客户）， 并客户四列是顺序放置。
                string captionName = table.Columns[i].ColumnName;
                // For a customer named 张三, the column 张三账面库存 loses its last four characters and
                // leaves 张三. The four data field names are then rebuilt from that name.
                captionName = captionName.Substring(0, captionName.Length - 4);//去掉账面数量,下同
                // A repeated name is skipped, so two customers with the same name share one
                // caption, and the second group of columns adds no fields.
                if (info.Captions.Contains(captionName))
                {
                    continue;
                }
                info.Captions.Add(captionName);
                info.DataFields.Add(captionName + "账面库存");
                // The floating quantity field is left out only when reporting without double
                // units.
                if (UserConfig.DoubleUnit || !IsReporting)
                {
                    info.DataFields.Add(captionName + "浮动数量");
                }
                info.DataFields.Add(captionName + "成本均价");
                info.DataFields.Add(captionName + "成本金额");
            }
        }

        #endregion
    }

}
