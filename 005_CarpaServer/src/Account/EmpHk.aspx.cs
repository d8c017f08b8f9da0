/*
 * Pages an income or expense breakdown in which the columns after a fixed leading set come from
 * the query result. The constructor derives QueryType and normalizes atypeid. DoQuery picks one of
 * four procedures by dbname and, in report mode, asks for all columns in a single page.
 * AddSummaryItems and ExpandColumn both read QueryData, so they depend on a completed query. The
 * first totals the dynamic columns and reads the unit count; the second turns those columns into
 * grid captions and data fields.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Common;

namespace CarpaServer.Account
{
    [Serializable]
    public class QueryPTypeSaleListPagerSource : XWDbPagerDataSource, IPagerDataColumnExpand
    {
        /// <summary>
        /// 表格前7个字段不用看，为固定的
        /// </summary>
        private const int cCustomerColumnStartIndex = 7;

        public QueryPTypeSaleListPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;

            queryParams["nPageCol"] = 1;
            queryParams["nPageColSize"] = 10;
            queryParams["OperatorID"] = UserInfo.UserID;
            // "income" gives QueryType 0; any other type gives 1.
            queryParams["QueryType"] = (queryParams["type"].ToString() == "income" ? 0 : 1);
            // An atypeid of "0000" is sent to the procedures as an empty string.
            if (queryParams["atypeid"].ToString()=="0000")
            {
                queryParams["atypeid"] = "";
            }
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The long command timeout is set before either branch, so it applies to page and
            // report queries alike.
            dbHelper.CommandTimeout = 2000;
            DataTable table = new DataTable();
            if (IsReporting)
            {
                // Report mode sends flag 1 and a column page size of 14000000, so the procedure is
                // asked for one very large column page.
                queryParams["flag"] = 1;
                queryParams["nPageCol"] = 1;
                queryParams["nPageColSize"] = 14000000;
                try
                {
                    // A dbname that matches no case leaves table as an empty DataTable with no
                    // columns.
                    switch (queryParams["dbname"].ToString())
                    {
                        case "areatype": { table = AppUtilsFunction.ExecuteProcedure("Web_AreaIncExpListQuery", queryParams); break; }
                        case "btype": { table = AppUtilsFunction.ExecuteProcedure("Web_QueryBTypeExpenseList", queryParams); break; }
                        case "department": { table = AppUtilsFunction.ExecuteProcedure("Web_DepartmentIncExpListQuery", queryParams); break; }
                        case "employee": { table = AppUtilsFunction.ExecuteProcedure("Web_EmployeeIncExpListQuery", queryParams); break; }
                        default: break;
                    }
                }
                catch (Exception ex)
                {
                    
                    // Any failure in report mode surfaces with this fixed message in place of the
                    // original exception.
                    throw new Exception("超过可打印的最大列数256！");
                }
            }
            else
            {
                queryParams["flag"] = 0;
                switch (queryParams["dbname"].ToString())
                {
                    case "areatype": { table = AppUtilsFunction.ExecuteProcedure("Web_AreaIncExpListQuery", queryParams); break; }
                    case "btype": { table = AppUtilsFunction.ExecuteProcedure("Web_QueryBTypeExpenseList", queryParams); break; }
                    case "department": { table = AppUtilsFunction.ExecuteProcedure("Web_DepartmentIncExpListQuery", queryParams); break; }
                    case "employee": { table = AppUtilsFunction.ExecuteProcedure("Web_EmployeeIncExpListQuery", queryParams); break; }
                    default: break; 
                }
            }
                return table;
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            DataTable table = QueryData;
            // Totals every column from index 6 to the last one; with 10 columns, that is columns 6
            // to 9, followed by rowtotal.
            for (int columnIndex = 6; columnIndex < TableColumnCount; columnIndex++)
            {
                items.Add(table.Columns[columnIndex].ColumnName);
            }

            items.Add("rowtotal");

            int customerCount = 0;
            // atypecount is read from the first row only; with no rows the count stays 0.
            foreach (DataRow row in table.Rows)
            {
                customerCount = Convert.ToInt32(row["atypecount"]);
                break;
            }

            items.Add("_customercount", customerCount);
        }

        public void ExpandColumn(ColumnExpandInfo info)
        {
            DataTable table = QueryData;

            //第一被动态列为往来单位列
            info.Name = "Customer";

            // Dynamic columns start at index 3 in report tables and at index 7 in page tables.
            int customerColumnStartIndex = IsReporting ? 3 : cCustomerColumnStartIndex;
            for (int columnIndex = customerColumnStartIndex; columnIndex < TableColumnCount; columnIndex++)
            {
                string name = table.Columns[columnIndex].ColumnName;
                string dataItemName = name;
                // The text before the first '|' becomes the caption, while the full name stays the
                // data field. A '|' at index 0 is not stripped.
                if (name.IndexOf('|') > 0)
                {
                    name = name.Substring(0,name.IndexOf('|'));
                }

                // Captions are kept unique: for columns North|1 and North|2, only North|1 is
                // bound, under the caption North.
                if (info.Captions.Contains(name))
                {
                    continue;
                }
                info.Captions.Add(name);
                info.DataFields.Add(dataItemName);
            }
        }
    }
}
