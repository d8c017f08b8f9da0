/*
 * Runs the stored procedure Web_AccountTimeLineQuery and adds per-bucket and summed amount columns
 * to each result row for a paged grid. The constructor rewrites the incoming page parameters into
 * the parameter names the procedure reads. DoQuery copies each bucket column that the procedure
 * returned, total1 to total6 and its ntotal partner, into fixed atotal and natotal columns, and
 * sums them per row. AddSummaryItems lists the columns to total. AccountTimeLineDataSourceHelper
 * runs the same procedure through a given DbHelper with positional arguments and returns the table
 * unchanged.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer;

namespace CarpaServer.Account
{
    [Serializable()]
    public class AccountTimeLineDataSource : XWDbPagerDataSource
    {
        /// <summary>
        /// Maps request keys to procedure keys: ntype, enddate, btypeid and etypeid are copied
        /// over. User code, full name and ordering are blanked, so those filters are always empty
        /// here. The operator is taken from the logged-in user, not from the request.
        /// </summary>
        public AccountTimeLineDataSource(IHashObject pageParams) : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            queryParams["chrInputType"] = queryParams["ntype"]; //进销存类型 3是文本 4是表格
            queryParams["chvUserCode"] = "";               //客户供应商编码
            queryParams["chvFullName"] = "";               //客户供应商名称
            queryParams["chvOrderBy"] = "";                   //常规排序          
            queryParams["chvEndDate"] = queryParams["enddate"];     //结束日期
            queryParams["chvBTypeId"] = queryParams["btypeid"];          //客户供应商类型ID
            queryParams["chvETypeId"] = queryParams["etypeid"];          //雇员ID
            queryParams["chvOperatorID"] = UserInfo.UserID;                          //用户ID

        }

        /// <summary>
        /// The dbHelper argument is not used; the query goes through AppUtilsFunction. Example: a
        /// row with total1=100, total2=50 and no total3 to total6 columns gets atotal1=100,
        /// atotal2=50, sumtotal=150, and atotal3 to atotal6 stay DBNull.
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {

            DataTable dt = AppUtilsFunction.ExecuteProcedure("Web_AccountTimeLineQuery", queryParams);
            decimal atotal = 0;
            decimal ntotal = 0;
            // These columns are added before the loop so every row has them even when the
            // procedure returned fewer buckets.
            dt.Columns.Add("sumtotal", typeof(decimal));
            dt.Columns.Add("atotal1", typeof(decimal));
            dt.Columns.Add("atotal2", typeof(decimal));
            dt.Columns.Add("atotal3", typeof(decimal));
            dt.Columns.Add("atotal4", typeof(decimal));
            dt.Columns.Add("atotal5", typeof(decimal));
            dt.Columns.Add("atotal6", typeof(decimal));
            dt.Columns.Add("nsumtotal", typeof(decimal));
            dt.Columns.Add("natotal1", typeof(decimal));
            dt.Columns.Add("natotal2", typeof(decimal));
            dt.Columns.Add("natotal3", typeof(decimal));
            dt.Columns.Add("natotal4", typeof(decimal));
            dt.Columns.Add("natotal5", typeof(decimal));
            dt.Columns.Add("natotal6", typeof(decimal));
            foreach (DataRow dr in dt.Rows)
            {
                // Reset per row so one row's sum never carries into the next.
                atotal = 0;
                ntotal = 0;
                // The presence of totalN is taken to mean ntotalN is also present. A DBNull value
                // in either makes Convert.ToDecimal throw.
                if (dt.Columns.Contains("total1"))
                {
                    atotal += Convert.ToDecimal(dr["total1"]);
                    dr["atotal1"] = dr["total1"];
                    ntotal += Convert.ToDecimal(dr["ntotal1"]);
                    dr["natotal1"] = dr["ntotal1"];
                }
                if (dt.Columns.Contains("total2"))
                {
                    atotal += Convert.ToDecimal(dr["total2"]);
                    dr["atotal2"] = dr["total2"];
                    ntotal += Convert.ToDecimal(dr["ntotal2"]);
                    dr["natotal2"] = dr["ntotal2"];
                }
                if (dt.Columns.Contains("total3"))
                {
                    atotal += Convert.ToDecimal(dr["total3"]);
                    dr["atotal3"] = dr["total3"];
                    ntotal += Convert.ToDecimal(dr["ntotal3"]);
                    dr["natotal3"] = dr["ntotal3"];
                }
                if (dt.Columns.Contains("total4"))
                {
                    atotal += Convert.ToDecimal(dr["total4"]);
                    dr["atotal4"] = dr["total4"];
                    ntotal += Convert.ToDecimal(dr["ntotal4"]);
                    dr["natotal4"] = dr["ntotal4"];
                }
                if (dt.Columns.Contains("total5"))
                {
                    atotal += Convert.ToDecimal(dr["total5"]);
                    dr["atotal5"] = dr["total5"];
                    ntotal += Convert.ToDecimal(dr["ntotal5"]);
                    dr["natotal5"] = dr["ntotal5"];
                }
                if (dt.Columns.Contains("total6"))
                {
                    atotal += Convert.ToDecimal(dr["total6"]);
                    dr["atotal6"] = dr["total6"];
                    ntotal += Convert.ToDecimal(dr["ntotal6"]);
                    dr["natotal6"] = dr["ntotal6"];
                }
                dr["sumtotal"] = atotal;
                dr["nsumtotal"] = ntotal;
            }
            return dt;

        }
        /// <summary>
        /// yszktotal, qxnyszktotal and their n-prefixed partners come straight from the procedure
        /// result; the rest are the columns DoQuery adds.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("yszktotal");
            items.Add("qxnyszktotal");
            items.Add("atotal1");
            items.Add("atotal2");
            items.Add("atotal3");
            items.Add("atotal4");
            items.Add("atotal5");
            items.Add("atotal6");
            items.Add("sumtotal");
            items.Add("nyszktotal");
            items.Add("nqxnyszktotal");
            items.Add("natotal1");
            items.Add("natotal2");
            items.Add("natotal3");
            items.Add("natotal4");
            items.Add("natotal5");
            items.Add("natotal6");
            items.Add("nsumtotal");
        }
    }
    public class AccountTimeLineDataSourceHelper
    {
        DbHelper dbHelper;
        public AccountTimeLineDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// Arguments are positional, so their order must match the procedure's parameter order. Any
        /// missing dictionary key throws KeyNotFoundException.
        /// </summary>
        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            return GetResultDataTable(
                dbHelper.ExecuteProcedure(
                    "Web_AccountTimeLineQuery",
                    queryParams["ntype"],//进销存类型 3是文本 4是表格
                    queryParams["enddate"],//结束日期
                    queryParams["etypeid"],
                    queryParams["btypeid"],                    
                    queryParams["usercode"],
                    queryParams["fullname"],
                    queryParams["sortfield"],
                    UserInfo.UserID));
        }

        /// <summary>
        /// Returns the table as given, without the atotal or sumtotal columns that the data source
        /// adds.
        /// </summary>
        public DataTable GetResultDataTable(DataTable dt)
        {

            return dt;
        }
    }
    
}
