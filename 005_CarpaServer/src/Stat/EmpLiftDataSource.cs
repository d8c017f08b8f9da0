/*
 * Runs the Web_EmployeeLift stored procedure for a paged report grid and declares which result
 * columns get summary totals. The data source keeps the page parameters, and EmpLiftHelper turns
 * them into the procedure call. The summary list names columns that the procedure's result must
 * contain.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
namespace CarpaServer.Stat
{
    [Serializable]
    public class EmpLiftDataSource : XWDbPagerDataSource
    {
        public EmpLiftDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // Passes a fixed comma-separated list to setDefaultValue as the billType default on
            // the shared parameter object.
            AppUtils.setDefaultValue(queryParams, "billType", "11,45,305,141,160,4");
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            dbHelper.CommandTimeout = 2000;
            EmpLiftHelper helper = new EmpLiftHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        /// <summary>
        /// Each name must match a column in the table the procedure returns.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("total");
            items.Add("taxtotal");
            items.Add("costtotal");
            items.Add("maoli");
            items.Add("lifttotal");
            items.Add("sktbotal");
        }
    }

    public class EmpLiftHelper
    {

        Galbenia.Web.Script.DbHelper dbHelper;
        public EmpLiftHelper(Galbenia.Web.Script.DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// Arguments are passed by position, so this order is the contract with Web_EmployeeLift;
        /// the current user's ID always goes first, followed by the dates, four type ids and the
        /// bill type list.
        /// </summary>
        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            DataTable dt = new DataTable();

            dt = dbHelper.ExecuteProcedure("Web_EmployeeLift", UserInfo.UserID, queryParams["startdate"], queryParams["enddate"]
                , queryParams["ptypeid"], queryParams["btypeid"], queryParams["etypeid"], queryParams["dtypeid"], queryParams["billType"]);
            return dt;
        }
    }
}
