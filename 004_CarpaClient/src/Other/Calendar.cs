/*
 * Plain data holders for a calendar view: CalendarItem pairs a date with preformatted display text
 * pieces and a foreground color. DayInfo carries a day's day, month and year as text, alongside
 * numeric day and month indexes.
 */
using System;

namespace CarpaClient.Other
{
    #region 分割线
    /// <summary>
    /// 日历明细数据，包括当前日期，以及日期显示的样式
    /// </summary>
    public class CalendarItem
    {

        //当前日期
        public DateTime Date { get; set; }
        //日期，显示格式为：月份/日
        public string MonthAndDay { get; set; }
        //日期，显示格式为：星期X
        public string NameOfDay { get; set; }
        //数字化的日期，显示格式为：日
        public string NumberOfDay { get; set; }
        //当前项字体的颜色
        public string Foreground { get; set; }
        public Position position { get; set; } 
    }

    public class DayInfo
    {
        public string Day { get; set; }
        public int dayIndex { get; set; }
        public string Month { get; set; }
        public string MonthAndDay { get; set; }
        public int monthIndex { get; set; }
        public int Year { get; set; }
    }
    #endregion
}
