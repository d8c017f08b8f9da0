/*
 * Web methods for the client scheduler. Each one finds the data source that Scheduler.BeginRender
 * saved in the session under the control's ClientID and passes the call to it. Range loads reuse
 * Scheduler's range calculation. Add and update return the submitted record on success or null on
 * failure, and delete returns the data source's result.
 */
using System;
using System.Collections.Generic;
using System.Web.SessionState;
using Galbenia.Web.Ajax;

namespace Galbenia.Web.Script.UI
{
    public class SchedulerController : WebService
    {
        private ISchedulerDatasource getDataSource(string controlClientID)
        {
            // A ClientID with no session entry yields null, and the call on it in each web method
            // then throws.
            return (ISchedulerDatasource)Session[controlClientID];
        }

        [WebMethod]
        public ScheduleList GetDataSource(string controlClientID, DateTime dateTime, SchedulerMode mode)
        {
            DateTime beginDate, endDate;

            Scheduler.CalculateBeginEndDateTime(mode, dateTime, out beginDate, out endDate);
            return Scheduler.GetScheduleData(getDataSource(controlClientID), beginDate, endDate);
        }

        [WebMethod]
        public IDictionary<string, object> AddSchedule(string controlClientID, IDictionary<string, object> schedule)
        {
            return getDataSource(controlClientID).AddSchedule(schedule) ? schedule : null;
        }

        [WebMethod]
        public IDictionary<string, object> UpdateSchedule(string controlClientID, IDictionary<string, object> schedule)
        {
            return getDataSource(controlClientID).UpdateSchedule(schedule) ? schedule : null;
        }

        [WebMethod]
        public bool DeleteSchedule(string controlClientID, IHashObject schedule)
        {
            return getDataSource(controlClientID).DeleteSchedule(schedule);
        }
    }
}
