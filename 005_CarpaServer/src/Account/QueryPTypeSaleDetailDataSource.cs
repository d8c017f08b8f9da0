/*
 * Detail query behind the income/expense detail page. The pager data source keeps the page
 * parameters and, on each query, hands them to QueryPTypeSaleDetailHelper together with its
 * DbHelper. The helper calls one of two stored procedures depending on dbname, then adds a
 * running-total column before the table goes back to the pager.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.Account
{
    [Serializable]
    public class QueryPTypeSaleDetailDataSource : XWDbPagerDataSource
    {
        public QueryPTypeSaleDetailDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            // A new helper is built per query around the DbHelper the pager supplies, so it holds
            // no state between queries.
            QueryPTypeSaleDetailHelper helper = new QueryPTypeSaleDetailHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("total");
        }
    }

    public class QueryPTypeSaleDetailHelper
    {
        DbHelper dbHelper;

        public QueryPTypeSaleDetailHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            DataTable dt = new DataTable();

            // Only dbname "employee" uses the employee procedure. Every other grouping uses the
            // business-unit expense procedure.
            if (queryParams["dbname"].ToString() == "employee")
            { 
                //收入支出单明细按职员统计都是调用这个存储过程;
                dt = dbHelper.ExecuteProcedure("Web_EmployeeIncExpDetailQuery",
                    queryParams["type"].ToString() == "income" ? 0 : 1,//查找单据类型0=收入单，1=费用单;
                    queryParams["atypeid"],//部门id;
                    queryParams["startdate"],//开始日期;
                    queryParams["enddate"],//结束日期;
                    "",//类别编码关键字;
                    queryParams["etypeid"],//经手人;
                    queryParams["stypeid"],//职员类别;
                    UserInfo.UserID);//用户id
            }
            else 
            {
                //单位明细
                dt = dbHelper.ExecuteProcedure("Web_QueryBTypeExpenseDetail",
                    UserInfo.UserID,
                    queryParams["atypeid"],
                    queryParams["btypeid"],
                    queryParams["stypeid"],
                    queryParams["startdate"],
                    queryParams["enddate"]);
            }

            return FormatData(dt);
        }

        /// <summary>
        /// Appends a decimal jetotal column holding the cumulative sum of total in the order the
        /// procedure returned the rows. For example, totals 10, 5 and -3 give 10, 15 and 12.
        /// </summary>
        private DataTable FormatData(DataTable table)
        {
            decimal jeTotal = new decimal(0);
            // The column is added to the table passed in, so the caller gets back that same table
            // with one more column.
            table.Columns.Add("jetotal", typeof(decimal));

            foreach (DataRow row in table.Rows)
            { 
                jeTotal += Convert.ToDecimal(row["total"]);
                row["jetotal"] = jeTotal;
            }

            return table;
        }
    }
}
