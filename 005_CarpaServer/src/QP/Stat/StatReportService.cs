/*
 * Serves the statistics report page. The data source passes the five date keys through
 * CheckSetValue with an empty string and stamps the current user as OperatorId. It then runs
 * QP_QueryStatReport with the whole dictionary. A separate helper makes the same procedure call
 * with positional arguments and returns the table unchanged.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.SessionState;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using System.Data;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Vch;

namespace CarpaServer.QP.Stat
{
    [NeedLogin]
    public class StatReportService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["StatReportDataSource"] = new StatReportDataSource(PageParams);
        }
    }

    [Serializable]
    public class StatReportDataSource : XWDbPagerDataSource
    {
        public StatReportDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;

            queryParams.CheckSetValue("singledate", "");
            queryParams.CheckSetValue("startdate", "");
            queryParams.CheckSetValue("enddate", "");
            queryParams.CheckSetValue("mstartdate", "");
            queryParams.CheckSetValue("menddate", "");

            queryParams["OperatorId"] = UserInfo.UserID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("QP_QueryStatReport", queryParams);
        }
    }

    public class StatReportDataSourceHelper
    {
        private DbHelper dbHelper;

        public StatReportDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            // Arguments are positional in the order user, singledate, mstartdate, menddate,
            // startdate, enddate, dtypeid, ktypeid, ntype; reordering them changes which procedure
            // parameter each value fills.
            return GetResultDataTable(
                dbHelper.ExecuteProcedure("QP_QueryStatReport", UserInfo.UserID,
                    queryParams["singledate"], queryParams["mstartdate"], queryParams["menddate"],
                    queryParams["startdate"], queryParams["enddate"],
                    queryParams["dtypeid"], queryParams["ktypeid"], queryParams["ntype"])
                );
        }

        /// <summary>
        /// Passes the table through untouched, so DoQuery yields exactly the procedure's result.
        /// </summary>
        public DataTable GetResultDataTable(DataTable dt)
        {
            return dt;
        }
    }
}
