/*
 * Backs a salesperson commission detail report. Initialize puts the date range, the employee's
 * full name and the bill-type filter into the page context. It also creates an
 * EmpLiftBillDataSource over the same page parameters. When the pager queries, the data source
 * hands its parameters to EmpLiftBillHelper, which runs Web_EmployeeLiftBillDetail for the current
 * user and returns its table unchanged. Six columns are then summed.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;
using CarpaServer.Base;

namespace CarpaServer.Stat
{
    /// <summary>
    /// 业员提成明细操作-业务员提成明细表基础
    /// </summary>
    [NeedLogin]
    public class EmployeeLiftBillDetailBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            HashObject billInfo = new HashObject();
            Context["startdate"] = AppUtils.DateToStr(PageParams["startdate"]);
            Context["enddate"] = AppUtils.DateToStr(PageParams["enddate"]);
            string szEtypeId = PageParams["etypeid"].ToString();
            string szEtypeName = String.Empty;
            szEtypeName = AppUtils.GetBaseFullName("employee", szEtypeId);
            Context["EmpLiftBillDataSource"] = new EmpLiftBillDataSource(PageParams);
            // Without the cost-price permission the page gets the mask text ****; otherwise it
            // gets an empty string.
            Context["passWordText"] = (Limit.LIMIT_CHECKCOSTPRICE) ? "" : "****";

            // The data source built just above holds this same PageParams object as its query
            // parameters, so a default it fills in there can be seen here.
            billInfo["billType"] = PageParams["billType"].ToString();
            billInfo["eFullName"] = szEtypeName;
            Context["obj"] = billInfo;

        }
    }

    [Serializable()]
    public class EmpLiftBillDataSource : XWDbPagerDataSource
    {
        public EmpLiftBillDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // When billType is absent, the query covers this fixed list of bill type codes.
            AppUtils.setDefaultValue(queryParams, "billType", "11,45,305,141,160,4");
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            EmpLiftBillHelper helper = new EmpLiftBillHelper(dbHelper);
            // The timeout is raised to 2000 before the helper runs the procedure.
            dbHelper.CommandTimeout = 2000;
            return helper.DoQuery(queryParams);
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("total");
            items.Add("taxtotal");
            items.Add("costtotal");
            items.Add("maoli");
            items.Add("sktotal");
        }
    }

    public class EmpLiftBillHelper
    {
        DbHelper dbHelper;
        public EmpLiftBillHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            DataTable returnTable = new DataTable();
            // Values after the user id go by position, so their order must match the procedure's
            // parameter list.
            returnTable = dbHelper.ExecuteProcedure("Web_EmployeeLiftBillDetail", UserInfo.UserID
                                                                                , queryParams["startdate"]
                                                                                , queryParams["enddate"]
                                                                                , queryParams["ptypeid"]
                                                                                , queryParams["btypeid"]
                                                                                , queryParams["etypeid"]
                                                                                , queryParams["dtypeid"]
                                                                                , queryParams["billType"]);
            return returnTable;
        }

    }
}
