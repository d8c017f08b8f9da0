/*
 * Paged data source for the repair stock distribution list, whose result has fixed columns
 * followed by a variable set of customer columns. The constructor resets the product, code, name
 * and stock page filters and stamps operator and stype; DoQuery sets fixed sort and paging
 * arguments and picks the list or the print-all procedure. AddSummaryItems and ExpandColumn both
 * treat every column from index 13 onward as a customer column, totalling it and exposing it under
 * the expanded Customer column group. WxStockDistributingListDataSourceHelper calls the list
 * procedure with the same values as positional arguments.
 */
using System;
using System.Collections.Generic;
using System.Web;

using Galbenia.Web.Script;
using Galbenia.XiWa.Script;


namespace CarpaServer.Repair
{
    /// <summary>
    /// 维修仓库期初
    /// </summary>
    [Serializable]
    public class WxStockDistributingListDataSource : XWDbPagerDataSource, IPagerDataColumnExpand
    {
        public WxStockDistributingListDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.FieldNameIgnoreCase = false;
            queryParams = pageParams;

            // Whatever ptypeid, usercode, fullname and entrycode the page sent are overwritten, so
            // the list starts from the user's public product default, no code or name filter and
            // stock page 1.
            queryParams["ptypeid"] = UserInfo.PublicManPty;
            queryParams["intBpageNo"] = 1;
            queryParams["usercode"] = "";
            queryParams["fullname"] = "";
            queryParams["entrycode"] = "";

            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams.CheckSetValue("stypeid", UserInfo.StypeID);
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            // Refills ptypeid only if it was removed after construction.
            if (!queryParams.ContainsKey("ptypeid")) queryParams["ptypeid"] = UserInfo.PublicManPty;
            // A page size of 9999999 on page 1 returns the whole list in one page.
            queryParams["PageRows"] = 9999999;
            queryParams["GoPageNo"] = 1;

            queryParams["GoFlag"] = 0;
            queryParams["Flag"] = 1;
            queryParams["Index"] = 1;
            queryParams["Sort"] = "ASC";

            // Stock paging uses StockPageNo, copied from intBpageNo, and the stock filter goes in
            // as srcKTypeId.
            queryParams["srcKTypeId"] = queryParams["ktypeid"];
            queryParams["StockPageNo"] = queryParams["intBpageNo"];

            string procName = "Web_QueryWxStockDistributingList";
            if (IsReporting) { //在导出的时候，调用另外一个存过，get 所有库存中的客户
                // An export always starts from stock page 1, whatever page the user is on.
                queryParams["StockPageNo"] = 1;
                procName = "Web_QueryWxStockDistributingListPrintAll";
            }

            return dbHelper.ExecuteProcedure(procName, queryParams);
        }

        /// <summary>
        /// Columns 0 to 12 are fixed; with 16 result columns, indices 13, 14 and 15 are the ones
        /// totalled and expanded.
        /// </summary>
        private const int cCustomerColumnStartIndex = 13; 
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            System.Data.DataTable dt = this.QueryData;
            items.Add("总计库存数量");
            for (int i = cCustomerColumnStartIndex; i < this.TableColumnCount; i++)
            {
                items.Add(dt.Columns[i].ColumnName);
            }
            // The _customercount item carries kcount from queryParams as an int; a null kcount
            // gives 0 through Convert.ToInt32.
            items.Add("_customercount", Convert.ToInt32(queryParams["kcount"]));
        }
        #region IPagerDataColumnExpand Members
        public void ExpandColumn(ColumnExpandInfo info)
        {
            System.Data.DataTable dt = this.QueryData;
            info.Name = "Customer";
            for (int i = cCustomerColumnStartIndex; i < this.TableColumnCount; i++)
            {
                string tmp = dt.Columns[i].ColumnName;
                tmp = tmp.Substring(0, tmp.Length);
                // A column name already in the captions is skipped, so duplicate names are added
                // once.
                if (info.Captions.Contains(tmp)) continue;
                info.Captions.Add(tmp);
                info.DataFields.Add(tmp);
            }
        }
        #endregion
    }


    public class WxStockDistributingListDataSourceHelper
    {
        private Galbenia.Web.Script.DbHelper dbHelper;

        public WxStockDistributingListDataSourceHelper(Galbenia.Web.Script.DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// Positional arguments follow the order in the trailing comment block: operator id,
        /// ptypeid, 9999999 rows, page 1, GoFlag 0, Flag 1, Index 1, ASC, intBpageNo and ktypeid,
        /// the same values DoQuery sets by name.
        /// </summary>
        public System.Data.DataTable DoQuery(System.Collections.Generic.IDictionary<string, object> queryParams)
        {
            return GetResultTable(dbHelper.ExecuteProcedure("Web_QueryWxStockDistributingList",
                new Object[]{UserInfo.UserID,queryParams["ptypeid"],9999999,1,0,1,1,"ASC",queryParams["intBpageNo"],queryParams["ktypeid"]}));
        }

        public System.Data.DataTable GetResultTable(System.Data.DataTable dt)
        {
            return dt;
        }
    }
}
/*
Function.SP.BaseCall="Web_QueryWxStockDistributingList"
Function.SP.Params=["intOperatorID","szPTypeId","intPageRows","intGoPageNo","intGoFlag","intFlag","intIndex","szSort","intStockPageNo","szKtypeId"]
Function.SP.ParamFields=["OperatorID","ptypeid","PageRows","GoPageNo","GoFlag","Flag","Index","Sort","StockPageNo","ktypeid"]
*/

/*CarpaServer.Repair.WxStockDistributingListDataSourceHelper*/
