/*
 * Log utilities over a DbHelper supplied and disposed by the caller. GetDate returns the StartDate
 * of the MonthProc row matching the MonthNo literal, or today's date when there is none. DeleteLog
 * calls Web_QueryEventLogList with DoWhat set to "Delete".
 */
using System;
using System.Web;
using Galbenia.Web.Script;

namespace CarpaServer.Common
{
    [Serializable]
    public class LogHelper
    {
        private DbHelper dbHelper;

        public LogHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public string GetDate()
        {
            IHashObject date = dbHelper.SelectFirstRow("Select StartDate from MonthProc where MonthNo='本期'");

            // With no matching row, today's date is used; both paths format with the current
            // culture's short date pattern.
            if (date == null)
                return DateTime.Now.ToShortDateString();
            else
                return Convert.ToDateTime(date["startdate"]).ToShortDateString();
        }
       
       public bool DeleteLog(IHashObject data)
        {
            try
            {
                dbHelper.AddParameter("@BeginDate", data["dateFrom"]);
                dbHelper.AddParameter("@EndDate", data["dateTo"]);
                dbHelper.AddParameter("@EtypeName", data["etypeName"]);
                dbHelper.AddParameter("@EventName", data["range"]);
                dbHelper.AddParameter("@DoWhat","Delete");
                dbHelper.ExecuteReturnValueProcedure("Web_QueryEventLogList");  
                return true;
            }
            catch
            {
                return false;
            }
        }

    }
}
