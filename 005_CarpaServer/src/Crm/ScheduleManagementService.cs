/*
 * Serves the schedule management page. Initialize exposes the requested current date, and web
 * methods delete a schedule, report the server clock and list schedules for a date range.
 * GetScheduleList calls a stored procedure with the range and the login user, then turns each row
 * into a hash object with a shortened title and a read-only flag, and returns the list together
 * with today's date.
 */
using System;

using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Crm
{
    /// <summary>
    /// 日程管理的业务类。
    /// </summary>
    [NeedLogin()]
    public class ScheduleManagementService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // Falls back to the server's current time when the page parameters carry no
            // "currentdate".
            this.Context["currentdate"] = this.PageParams.GetValue<DateTime>("currentdate", DateTime.Now);
        }

        #region AjaxMethod
        [WebMethod()]
        public bool Delete(int id)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                ScheduleHelper scheduleHelper = new ScheduleHelper(helper);
                return scheduleHelper.DeleteSchedule(id);
            }
        }

        [WebMethod()]
        public DateTime GetServerDate()
        {
            return DateTime.Now;
        }

        [WebMethod()]
        [NeedSyncProxy()]
        public IHashObject GetScheduleList(DateTime beginDateTime, DateTime endDateTime)
        {
            // 跨月时，Title 显示的信息少一点。
            int titleMaxLength = 6;
            // Only a range of exactly one day, time of day included, gets the 30-character title
            // limit; for example, 1 to 2 March uses 30, while 1 March to 1 April stays at 6.
            if (beginDateTime.AddDays(1) == endDateTime)
            {
                titleMaxLength = 30;
            }

            IHashObjectList scheduleList = new HashObjectList();

            System.Data.DataTable dt;
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                // Dates are passed as short date strings, so any time-of-day part is dropped
                // before the procedure sees them.
                helper.AddParameter("@chvStartDate", beginDateTime.ToShortDateString());
                helper.AddParameter("@chvEndDate", endDateTime.ToShortDateString());
                helper.AddParameter("@chvETypeID", UserInfo.UserID);

                dt = helper.ExecuteProcedure("spCRM_ScheduleList");
            }
            
            for (int i = 0; i < dt.Rows.Count; ++i)
            {
                IHashObject obj = new HashObject();
                obj["SchedulerId"] = dt.Rows[i]["id"].ToString();
                obj["dateTime"] = dt.Rows[i]["date"];
                obj["hint"] = string.Format("【事件】：{0}", dt.Rows[i]["content"]);
                string title = dt.Rows[i]["title"].ToString();
                // With the limit 6, a 10-character title becomes its first 6 characters plus
                // "...", 9 characters in all.
                if (title.Length > titleMaxLength)
                {
                    title = title.Substring(0, titleMaxLength) + "...";
                }
                obj["title"] = title;
                // A schedule whose creator is not the login user is flagged read-only.
                obj["isReadOnly"] = dt.Rows[i]["creatortypeid"].ToString() != UserInfo.UserID;

                scheduleList.Add(obj);
            }

            IHashObject scheduleListInfo = new HashObject();
            scheduleListInfo["TodayDate"] = DateTime.Today;
            scheduleListInfo["list"] = scheduleList;

            return scheduleListInfo;
        }
        #endregion
    }
}
