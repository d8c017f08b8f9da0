/*
 * Runs Gp_qrDealinCircs_CARERP for the current user in "gain" mode, filtered by the stypeid and
 * period query parameters, and returns the resulting table. GainHisReportPagerSource calls it from
 * DoQuery.
 */
using System;
using System.Data;
using CarpaServer.Base;

using Galbenia.XiWa.Script;
using Galbenia.Web.Script;

namespace CarpaServer.Account
{
    [Serializable]
    class GainHisReportPageHelper
	{
        //产生往来差异表数据
        public static DataTable List(System.Collections.Generic.IDictionary<string, object> queryParams)
        {
            DataTable dt = new DataTable();

            using (DbHelper dbHelper = CarpaServer.AppUtils.CreateDbHelper())
            {
                // The empty table created above is replaced by the procedure's result.
                dt = dbHelper.ExecuteProcedure("Gp_qrDealinCircs_CARERP",
                    UserInfo.UserID,
                    "gain",
                    queryParams["stypeid"],
                    queryParams["period"]);
            }
            return dt;
        }
    }
}
