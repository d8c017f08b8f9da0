/*
 * Supplies schedule entries for a calendar control. GetScheduleList reads every Scheduler row
 * whose ToEtypeId is the current user. The update, add and delete members fill out the
 * ISchedulerDatasource contract. WarnListService puts an instance into its page context as
 * dataSource9.
 */
using System.Web;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Collections;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Galbenia.Common;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Service
{
    /// <summary>
    /// 办公管理-行事历数据源 
    /// </summary>
    [Serializable]
    public class SchedulerDataSource : ISchedulerDatasource
    {
        public object GetScheduleList(DateTime beginDateTime, DateTime endDateTime)
        {
            IHashObjectList dt = null;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    // Column names stay as the query spells them, so the alias Content keeps its
                    // capital letter in the returned list.
                    dbHelper.FieldNameToLower = false;
                    string sqlQuery = "SELECT SchedulerId,scheduletime,title,content as Content FROM Scheduler WHERE ToEtypeId='{0}'";
                    // A null user id becomes an empty string, which matches only rows with an
                    // empty ToEtypeId. Single quotes in the id are doubled so the id stays inside
                    // the quoted literal.
                    sqlQuery = string.Format(sqlQuery, (AppUtils.UserInfo.UserID ?? "").Replace("'", "''"));
                    dt = dbHelper.Select(sqlQuery);
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message);
                }
            }
            return dt;
        }

        public bool UpdateSchedule(IDictionary<string, object> schedule)
        {
            return true;
        }

        public bool AddSchedule(IDictionary<string, object> schedule)
        {
            return true;
        }

        public bool DeleteSchedule(IDictionary<string, object> schedule)
        {
            return true;
        }
    }
      
}
