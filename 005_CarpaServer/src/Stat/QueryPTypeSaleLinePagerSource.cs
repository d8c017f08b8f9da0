/*
 * Supplies a pager data source for sales-line reports, where nflag (B, D, K or E) picks the stored
 * procedure and the base-type filter. Results hold leading columns followed by three columns per
 * customer. ExpandColumn groups these into one "Customer" column per name, and AddSummaryItems
 * sums every column from the first customer column on, plus a count from GP_GetBaseCount. For
 * screen views DoQuery sends bCount 10 and the client's bPageNo; for reports it sends bCount
 * 9999999 from page 1.
 */
using System;
using System.Linq;
using System.Data;

using Galbenia.Web.Script;
using Galbenia.Web;

namespace CarpaServer.Stat
{
    [Serializable]
    public class QueryPTypeSaleLinePagerSource : Galbenia.XiWa.Script.XWDbPagerDataSource, Galbenia.Web.Script.IPagerDataColumnExpand
    {
        public QueryPTypeSaleLinePagerSource(IHashObject pageParams)
            : base(CarpaServer.UserInfo.ConnectionString)
        {
            FieldNameIgnoreCase = false;
            this.queryParams = pageParams;
            this.queryParams["OperatorId"] = UserInfo.UserID;
            this.queryParams["PageRows"] = 9999999;
            this.queryParams["GoPageNo"] = 1;
            this.queryParams["bPageNo"] = 1;
            this.queryParams["showZero"] = 0;
            this.queryParams["unitconvert"] = 3;
            
            string nflag = queryParams.GetValue<string>("nflag", "");

            // With any other nflag, strprocname and strbasetypeid are not set here, and DoQuery
            // and AddSummaryItems read both with ToString.
            switch (nflag)
            {
                case "B":
                    this.queryParams["strprocname"] = "Web_BTypeSaleDistLine";
                    
                    // When the camel-case key is present, its value is copied to the lower-case
                    // key. Case B takes strbasetypeid from dealbtypeid, while D, K and E use the
                    // lower-case key just set.
                    if (queryParams.ContainsKey("bTypeId"))
                        this.queryParams["btypeid"] = queryParams.GetValue<string>("bTypeId", "");

                    this.queryParams["strbasetypeid"] = queryParams.GetValue<string>("dealbtypeid", "");
                    break;
                case "D":
                    this.queryParams["strprocname"] = "Web_DepartmentSaleDistLine";
                    
                    if (queryParams.ContainsKey("dTypeId"))
                        this.queryParams["dtypeid"] = queryParams.GetValue<string>("dTypeId", "");

                    this.queryParams["strbasetypeid"] = queryParams.GetValue<string>("dtypeid", "");
                    break;
                case "K":
                    this.queryParams["strprocname"] = "Web_StockSaleDistLine";
                    
                    if (queryParams.ContainsKey("kTypeId"))
                        this.queryParams["ktypeid"] = queryParams.GetValue<string>("kTypeId", "");

                    this.queryParams["strbasetypeid"] = queryParams.GetValue<string>("ktypeid", "");
                    // For K and E the customer columns start at index 4 instead of the default 5.
                    cCustomerColumnStartIndex = 4;
                    break;
                case "E":
                    this.queryParams["strprocname"] = "Web_EmployeeSaleDistLine";
                    
                    if (queryParams.ContainsKey("eTypeId"))
                        this.queryParams["etypeid"] = queryParams.GetValue<string>("eTypeId", "");

                    this.queryParams["strbasetypeid"] = queryParams.GetValue<string>("etypeid", "");
                    cCustomerColumnStartIndex = 4;
                    break;
            }
        }
        /// <summary>
        /// Index of the first per-customer column, shared by AddSummaryItems and ExpandColumn.
        /// </summary>
        private int cCustomerColumnStartIndex = 5;
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            DataTable dt = QueryData;
            
            // Every column from the start index up to TableColumnCount is summed, including all
            // three per customer.
            for (int i = cCustomerColumnStartIndex; i < TableColumnCount; i++)
            {
                items.Add(dt.Columns[i].ColumnName);
            }
            
            // _customercount is the single value GP_GetBaseCount returns for the operator, nflag
            // and strbasetypeid.
            items.Add("_customercount", GetBaseCount(
                    UserInfo.UserID,
                    queryParams["nflag"].ToString(),
                    queryParams["strbasetypeid"].ToString()));
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            if (IsReporting)
            {
                // Any failure while reporting is replaced by "超过可打印的最大列数256！" (more than the 256
                // printable columns); the original exception is not passed on.
                try
                {
                   this.queryParams["bPageNo"] = 1;
                    this.queryParams["bCount"] = 9999999;
                   // The constructor already wrote 3, so this keeps whatever value the key holds
                   // at query time.
                   this.queryParams["unitconvert"] = queryParams.ContainsKey("unitconvert") ? queryParams.GetValue<string>("unitconvert", "3") : "3";
                   return (dbHelper.ExecuteProcedure(this.queryParams["strprocname"].ToString(), queryParams));
                }
                catch (Exception ex)
                {
                    throw new Exception("超过可打印的最大列数256！");
                }
            }
            else
            {
                this.queryParams["bCount"] = 10;
                // bPageNo comes from intBpageNo when the client sends it, else it keeps its
                // current value, which is 1 after construction.
                this.queryParams["bPageNo"] = queryParams.ContainsKey("intBpageNo") ? queryParams.GetValue<string>("intBpageNo", "0") : this.queryParams.GetValue<string>("bPageNo");
                this.queryParams["unitconvert"] = queryParams.ContainsKey("unitconvert") ? queryParams.GetValue<string>("unitconvert", "3") : "3";
                
                return (dbHelper.ExecuteProcedure(this.queryParams["strprocname"].ToString(), queryParams));
            }
        }
        public void ExpandColumn(ColumnExpandInfo info)
        {
            DataTable dt = QueryData;
            info.Name = "Customer";

            // Walks the columns in steps of three, taking only the first column of each group.
            for (int i = cCustomerColumnStartIndex; i < TableColumnCount; i+=3)
            {
                string s = dt.Columns[i].ColumnName;
                // Dropping the last two characters of the quantity column gives the customer
                // caption, e.g. "Shop1数量" gives "Shop1".
                s = s.Substring(0, s.Length - 2);

                // A repeated name is skipped, so it adds no second group.
                if (info.Captions.Contains(s))
                    continue;

                info.Captions.Add(s);
                info.DataFields.Add(s + "数量");

                //增加浮动单位数量列显示
                if (UserConfig.DoubleUnit || !IsReporting)
                {
                    info.DataFields.Add(s + "浮动数量");
                }
                info.DataFields.Add(s + "金额");
            }
        }

        public int GetBaseCount(string chvOperatorId, string strFlag, string dbTypeId)
        {
            int row;

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The count is the procedure's return value, not a result set.
                row = dbHelper.ExecuteReturnValueProcedure("GP_GetBaseCount", chvOperatorId, strFlag, dbTypeId);
            }

            return row;
        }
    }
}
