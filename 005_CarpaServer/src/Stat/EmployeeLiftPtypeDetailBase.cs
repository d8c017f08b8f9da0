/*
 * Builds the employee commission detail page. Initialize formats the date range, reads the
 * employee's name and commission rate, and places a pager data source in Context. That data source
 * keeps the page parameters. On each query it hands them to a helper, which calls the
 * Web_EmployeeLiftPtype procedure for the current user.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stat
{
    [NeedLogin]
    public class EmployeeLiftPtypeDetailBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject obj = new HashObject();
            Context["startdate"] = AppUtils.DateToStr(PageParams["startdate"]);
            Context["enddate"] = AppUtils.DateToStr(PageParams["enddate"]);
            string etypeID = PageParams["etypeid"].ToString();
            string eFullName = string.Empty;
            decimal tcRate = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@typeid", etypeID);
                DataRow dr = dbHelper.ExecuteFirstRowSQL("select fullname,tichengrate from employee where typeid=@typeid");
                // With no matching employee, the name stays empty and the rate stays 0.
                if (dr != null)
                {
                    eFullName = dr["fullname"].ToString();
                    tcRate = Convert.ToDecimal(dr["tichengrate"]);
                }
            }

            Context["EmpLiftPtypeDataSource"] = new EmpLiftPtypeDataSource(PageParams);
            // Users without the cost-price check right get masked text instead of an empty string.
            Context["passWordText"] = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            obj["eFullName"] = eFullName;
            obj["etypeid"] = etypeID;
            // The rate is formatted to four decimals through FormatNumberZero, then a percent sign
            // is appended.
            obj["tcRate"] = AppUtils.FormatNumberZero(tcRate, 4).ToString() + "%";

            Context["obj"] = obj;
        }
    }

    [Serializable]
    public class EmpLiftPtypeDataSource : XWDbPagerDataSource
    {
        public EmpLiftPtypeDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {

            queryParams = pageParams;
            // Gives the billType key a default list of six bill type codes through
            // setDefaultValue.
            AppUtils.setDefaultValue(queryParams, "billType", "11,45,305,141,160,4");
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // Long timeout for the procedure call the helper makes on this same DbHelper.
            dbHelper.CommandTimeout = 2000;
            EmpLiftPtypeHelper emhelper = new EmpLiftPtypeHelper(dbHelper);
            return emhelper.DoQuery(queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("total");
            items.Add("taxtotal"); //税额
            items.Add("costtotal"); //成本额
            items.Add("maoli"); //金额毛利
            items.Add("lifttotal"); //提成金额
            items.Add("sktbotal");
        }
    }

    public class EmpLiftPtypeHelper
    {
        private DbHelper dbHelper;
        public EmpLiftPtypeHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            DataTable dt = new DataTable();
            // Arguments are positional, so their order must match the procedure's parameter list:
            // user id, dates, then the product, unit, employee, department and bill type filters.
            dt = dbHelper.ExecuteProcedure("Web_EmployeeLiftPtype", UserInfo.UserID, queryParams["startdate"], queryParams["enddate"], queryParams["ptypeid"], queryParams["btypeid"], queryParams["etypeid"], queryParams["dtypeid"], queryParams["billType"]);
            return dt;
        }
    }

}
