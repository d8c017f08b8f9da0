/*
 * A calendar control and the serializable data it sends to the client. Scheduler turns its mode
 * and selected date into a date range, asks its data source for the schedules in that range, and
 * passes the resulting ScheduleList to the client script. The field-name settings and handler
 * names go along with it. BeginRender stores the data source in the session under the control's
 * ClientID, where SchedulerController finds it for later range loads and edits. A missing data
 * source or an unknown mode throws an exception.
 */
using System;
using System.Collections.Generic;
using System.Web.SessionState;
using System.Collections;


namespace Galbenia.Web.Script.UI
{
    /// <summary>
    /// A snapshot of one date range, the server's current date and the schedule records found in
    /// that range.
    /// </summary>
    [Serializable]
    public class ScheduleList
    {
        private DateTime beginDateTime;
        private DateTime endDateTime;
        private DateTime todayDate;
        /// <summary>
        /// Each record is a string-keyed dictionary; the property has no setter, so callers fill
        /// this list in place.
        /// </summary>
        private IList<IDictionary<string, object>> schedules = new List<IDictionary<string, object>>();

        #region Properties

        public DateTime BeginDateTime
        {
            get { return beginDateTime; }
            set { beginDateTime = value; }
        }

        public DateTime EndDateTime
        {
            get { return endDateTime; }
            set { endDateTime = value; }
        }

        public DateTime TodayDate
        {
            get { return todayDate; }
            set { todayDate = value; }
        }

        public IList<IDictionary<string, object>> Schedules
        {
            get { return schedules; }
        }

        #endregion
    }

    public class Scheduler : WebControlEx
    {
        private DateTime selectedDate = DateTime.Today;
        private SchedulerMode schedulerMode;
        private DateTime beginDateTime;
        private DateTime endDateTime;
        private string onScheduleDblClick;
        private string onScheduleClick;
        private string onDayLabelClick;
        private string onScheduleItemClick;
        private ISchedulerDatasource dataSource;
        private string onAddButtonClick;
        private string onDeleteButtonClick;
        /// <summary>
        /// These name the record keys the client script reads for each schedule field; they are
        /// sent as script properties in InitScript.
        /// </summary>
        private string dataFieldId = "id";
        private string dataFieldTitle = "title";
        private string dataFieldScheduleTime = "scheduletime";
        private string dataFieldCssClass = "cssclass";
        private string dataFieldHint = "hint";
        private string dataFieldReadOnly = "readonly";
        /// <summary>
        /// Computes a half-open range whose weeks start on Sunday (DayOfWeek 0). Day mode covers
        /// the selected day up to the next day. Week mode runs from the Sunday on or before the
        /// selected date to seven days later, so a Wednesday (DayOfWeek 3) gives the Sunday three
        /// days earlier. Month mode starts at the Sunday on or before the first of the month. It
        /// ends at the last day of the month plus (7 - DayOfWeek), which is always the Sunday after
        /// the week holding that last day; for example, a last day on Saturday ends at the next
        /// day.
        /// </summary>
        internal static void CalculateBeginEndDateTime(SchedulerMode schedulerMode, DateTime selectedDate, out DateTime beginDate, out DateTime endDate)
        {
            switch (schedulerMode)
            {
                case SchedulerMode.Day:
                    beginDate = selectedDate;
                    endDate = selectedDate.AddDays(1);
                    break;
                case SchedulerMode.Week:
                    beginDate = selectedDate.AddDays(0 - (int)selectedDate.DayOfWeek);
                    endDate = beginDate.AddDays(7);
                    break;
                case SchedulerMode.Month:
                    DateTime dt = selectedDate.AddDays(1 - selectedDate.Day);
                    beginDate = dt.AddDays(0 - (int)dt.DayOfWeek);
                    dt = dt.AddMonths(1).AddDays(-1);
                    endDate = dt.AddDays(7 - (int)dt.DayOfWeek);
                    break;
                default:
                    // Any other mode throws an exception.
                    throw new Exception("不支持的日程类型！");
            }
        }

        protected override string GetScriptTypeName()
        {
            return "Scheduler";
        }

        /// <summary>
        /// Builds the list from the data source's result. An IHashObjectList has each entry copied
        /// into a new Dictionary, while any other result is cast to a list of dictionaries whose
        /// entries are added as they are. Null entries are skipped in both cases. A result of
        /// neither type casts to null, and the foreach then throws.
        /// </summary>
        internal static ScheduleList GetScheduleData(ISchedulerDatasource dataSource, DateTime beginDate, DateTime endDate)
        {
            object list = dataSource.GetScheduleList(beginDate, endDate);
            ScheduleList data = new ScheduleList();
            data.BeginDateTime = beginDate;
            data.EndDateTime = endDate;
            // Uses the server's current date, regardless of the requested range.
            data.TodayDate = DateTime.Today;
            
            if (list is IHashObjectList)
            {
                foreach (IHashObject schedule in list as IHashObjectList)
                {
                    if (null != schedule)
                    {
                        data.Schedules.Add(new Dictionary<string, object>(schedule));
                    }
                }
            }
            else
            {
                foreach (IDictionary<string, object> schedule in list as IList<IDictionary<string, object>>)
                {
                    if (null != schedule)
                    {
                        data.Schedules.Add(schedule);
                    }
                }
            }

            return data;
        }

        protected override void InitScript()
        {
            base.InitScript();
            // Registers the client script for the SchedulerController web service, which the
            // client uses for range loads and edits.
            Page.RegiserWebServiceScriptInclude("Galbenia.Web", "Galbenia.Web.Script.UI.SchedulerController");
            AddScriptProperty("width", Width);
            AddScriptProperty("height", Height);
            AddScriptProperty("dataFieldId", dataFieldId);
            AddScriptProperty("dataFieldScheduleTime", dataFieldScheduleTime);
            AddScriptProperty("dataFieldTitle", dataFieldTitle);
            AddScriptProperty("dataFieldCssClass", dataFieldCssClass);
            AddScriptProperty("dataFieldHint", dataFieldHint);
            AddScriptProperty("dataFieldReadOnly", dataFieldReadOnly);
            if (dataSource != null)
            {
                // Writes the computed range into the fields before the schedule data is built from
                // it.
                CalculateBeginEndDateTime(schedulerMode, selectedDate, out beginDateTime, out endDateTime);
                AddScriptProperty("dataSource", GetScheduleData(dataSource, beginDateTime, endDateTime));
            }
            else
            {
                throw new Exception("找不到数据源");
            }
            AddScriptProperty("selectedDate", SelectedDate);
            AddScriptProperty("mode", Mode);
            AddScriptEvent("scheduleDblClick", OnScheduleDblClick);
            AddScriptEvent("scheduleClick", OnScheduleClick);
            AddScriptEvent("dayLabelClick", OnDayLabelClick);
            AddScriptEvent("scheduleItemClick", onScheduleItemClick);
            AddScriptEvent("addButtonClick", onAddButtonClick);
            AddScriptEvent("deleteButtonClick", onDeleteButtonClick);
        }

        protected override void BeginRender(HtmlTextWriter writer)
        {
            // Stored before any markup is written, under the same ClientID key that
            // SchedulerController reads; this requires session state on the request.
            context.Session[ClientID] = dataSource;
            base.BeginRender(writer);
            writer.WriteBeginDiv();
        }

        protected override void EndRender(HtmlTextWriter writer)
        {
            base.EndRender(writer);
            writer.WriteEndTag();
        }

        internal ScheduleList GetScheduleList()
        {
            // Recomputes the range from the current mode and selected date, overwriting the stored
            // fields, so a change to either is reflected.
            CalculateBeginEndDateTime(schedulerMode, selectedDate, out beginDateTime, out endDateTime);
            return GetScheduleData(dataSource, beginDateTime, endDateTime);

        }

        #region Properties

        public string DataFieldCssClass
        {
            get { return dataFieldCssClass; }
            set { dataFieldCssClass = value; }
        }

        public string DataFieldScheduleTime
        {
            get { return dataFieldScheduleTime; }
            set { dataFieldScheduleTime = value; }
        }

        public string DataFieldTitle
        {
            get { return dataFieldTitle; }
            set { dataFieldTitle = value; }
        }

        public string DataFieldHint
        {
            get { return dataFieldHint; }
            set { dataFieldHint = value; }
        }

        public string DataFieldId
        {
            get { return dataFieldId; }
            set { dataFieldId = value; }
        }


        public string DataFieldReadOnly
        {
            get { return dataFieldReadOnly; }
            set { dataFieldReadOnly = value; }
        }


        public string OnScheduleItemClick
        {
            get { return onScheduleItemClick; }
            set { onScheduleItemClick = value; }
        }

        public string OnDayLabelClick
        {
            get { return onDayLabelClick; }
            set { onDayLabelClick = value; }
        }

        public DateTime SelectedDate
        {
            get { return selectedDate; }
            set { selectedDate = value; }
        }

        public SchedulerMode Mode
        {
            get { return schedulerMode; }
            set { schedulerMode = value; }
        }

        /// <summary>
        /// Kept in the control's Style and also sent as a script property in InitScript.
        /// </summary>
        public int Width
        {
            get { return Style.Width; }
            set { Style.Width = value; }
        }

        public int Height
        {
            get { return Style.Height; }
            set { Style.Height = value; }
        }

        public ISchedulerDatasource DataSource
        {
            get { return dataSource; }
            set { dataSource = value; }
        }

        public string OnScheduleDblClick
        {
            get { return onScheduleDblClick; }
            set { onScheduleDblClick = value; }
        }

        public string OnScheduleClick
        {
            get { return onScheduleClick; }
            set { onScheduleClick = value; }
        }

        public string OnDeleteButtonClick
        {
            get { return onDeleteButtonClick; }
            set { onDeleteButtonClick = value; }
        }

        public string OnAddButtonClick
        {
            get { return onAddButtonClick; }
            set { onAddButtonClick = value; }
        }

        #endregion
    }
}
