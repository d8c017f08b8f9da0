/*
 * Reads and changes month-end state in the MonthProc table through a DbHelper supplied by the
 * caller. DoMothEnd closes a month through Gp_InsertMonthProc, and DeleteMonth undoes the latest
 * close through GP_DelMonthEnd. Each runs in its own transaction, which is rolled back and the
 * exception rethrown when a step fails.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Service
{
    public class MonthEndHelper
    {
        private DbHelper dbHelper;

        public MonthEndHelper(DbHelper obj)
        {
            dbHelper = (DbHelper)obj;
        }

        /// <summary>
        /// 取得月结信息
        /// </summary>
        /// <returns></returns>
        public IHashObject GetMonthEndInfo()
        {
            // Returns the row with the highest Period. pEndDate is the day before its StartDate,
            // so a StartDate on the first of a month gives the last day of the previous month.
            return dbHelper.SelectFirstRow(" SELECT StartDate,period as thisperiod, DATEADD(dd, -1, StartDate) AS pEndDate" +
                                           " FROM MonthProc" +
                                           " WHERE Period = ( SELECT MAX(Period) FROM MonthProc )");
        }

        public IHashObject GetInfo()
        {
            // Returns the row one period before the highest.
            return dbHelper.SelectFirstRow(" SELECT * FROM MonthProc WHERE Period = ( SELECT MAX(Period)-1 FROM MonthProc )");
        }

        public int getMaxcopunt()
        {
            // Computes the row count of Ac_Period minus its highest FMONTH, plus one: 12 rows with
            // a highest FMONTH of 3 give 10.
            return dbHelper.ExecuteIntSQL(" SELECT COUNT(1)-MAX(FMONTH)+1 AS maxcount From Ac_Period");
        }

        /// <summary>
        /// 反月结
        /// </summary>
        /// <returns></returns>
        public int DeleteMonth()
        {
            try
            {
                dbHelper.BeginTransaction();
                int ri = dbHelper.ExecuteReturnValueProcedure("GP_DelMonthEnd");
                dbHelper.CommitTransaction ();
                // Both caches are cleared only after the commit succeeds.
                SysData.InvalidateAllCache();
                SysData1.InvalidateAllCache();
                return ri;
            }
            catch { dbHelper.RollbackTransaction(); throw; }
        }

        /// <summary>
        /// 月结
        /// </summary>
        /// <param name="data">年月日</param>
        /// <returns></returns>
        public int DoMothEnd(IHashObject data)
        {
            var dataSubInvalue= dbHelper.SelectFirstRow("SELECT SubValue FROM SysData WHERE SubName = 'inicanmodify'");
            // Returns 2 without starting a transaction unless the inicanmodify SubValue equals F
            // in either letter case.
            if (dataSubInvalue["subvalue"].ToString().ToUpper() != "F")
                return 2;
            string strStartDate = data["startDate"].ToString();
            string strEndDate = data["endDate"].ToString();
            string monthname = data["monthName"].ToString();
            try
            {
                dbHelper.BeginTransaction();
                dbHelper.AddParameter("@chvMonthNo", monthname);    //月份
                // Dates are parsed with DateTime.Parse in the current culture. A parse failure
                // throws inside the try, so the open transaction is rolled back and the exception
                // is rethrown.
                dbHelper.AddParameter("@datStartDate",DateTime.Parse(strStartDate));//,开始日期
                dbHelper.AddParameter("@datEndDate",DateTime.Parse(strEndDate));//,结束日期
                dbHelper.AddParameter("@intPeriod",0);          //帐期
                dbHelper.AddParameter("@chvComment","月结存");//备注
                 int ri = dbHelper.ExecuteReturnValueProcedure("Gp_InsertMonthProc");
                // Only return values 0 and 1 commit and clear the SysData cache. Any other value
                // is rolled back and still returned to the caller.
                if (ri == 0 || ri == 1)
                {
                    dbHelper.CommitTransaction();
                    SysData.InvalidateCache();
                }
                else
                {
                    dbHelper.RollbackTransaction();
                }
                return ri;
            }
            catch { dbHelper.RollbackTransaction(); throw; }
        }
    }
}
