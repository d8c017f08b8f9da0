using System;
using System.Globalization;

namespace CarpaClient.Other
{
    /// <summary>
    /// The Chinese lunar calendar that the perpetual calendar page (Calendar) shows beside each day:
    /// the lunar day and month names, the year's stem-branch name and its animal.
    /// </summary>
    public static class MyNewCalendar
    {
        static readonly ChineseLunisolarCalendar lunar = new ChineseLunisolarCalendar();
        static readonly string[] monthNames = { "正月", "二月", "三月", "四月", "五月", "六月", "七月", "八月", "九月", "十月", "冬月", "腊月" };
        static readonly string[] dayTens = { "初", "十", "廿", "三" };
        static readonly string[] digits = { "一", "二", "三", "四", "五", "六", "七", "八", "九", "十" };
        static readonly string stems = "甲乙丙丁戊己庚辛壬癸";
        static readonly string branches = "子丑寅卯辰巳午未申酉戌亥";
        static readonly string animals = "鼠牛虎兔龙蛇马羊猴鸡狗猪";

        /// <summary>
        /// The lunar date of the day: its lunar year, month (a leap month named 闰 before the month
        /// it follows) and day, and the names the page shows ("正月", "初一", "正月初一").
        /// </summary>
        public static DayInfo ChineseCalendar(DateTime date)
        {
            int year = lunar.GetYear(date);
            int month = lunar.GetMonth(date);
            int day = lunar.GetDayOfMonth(date);
            int leapMonth = lunar.GetLeapMonth(year);
            bool isLeap = leapMonth > 0 && month == leapMonth;
            int monthIndex = leapMonth > 0 && month >= leapMonth ? month - 1 : month;
            string monthName = (isLeap ? "闰" : string.Empty) + monthNames[monthIndex - 1];
            string dayName = DayName(day);
            return new DayInfo
            {
                Year = year,
                Month = monthName,
                monthIndex = monthIndex,
                Day = dayName,
                dayIndex = day,
                MonthAndDay = monthName + dayName
            };
        }

        /// <summary>
        /// The animal of the lunar year (鼠 for 1984, ...).
        /// </summary>
        public static string AnimalString(int year)
        {
            return animals[Mod(year - 4, 12)].ToString();
        }

        /// <summary>
        /// The stem-branch name of the lunar year (甲子年 for 1984, ...).
        /// </summary>
        public static string GanZhiYearString(int year)
        {
            return stems[Mod(year - 4, 10)].ToString() + branches[Mod(year - 4, 12)] + "年";
        }

        static string DayName(int day)
        {
            if (day == 10) return "初十";
            if (day == 20) return "二十";
            if (day == 30) return "三十";
            return dayTens[day / 10] + digits[day % 10 - 1];
        }

        static int Mod(int value, int by)
        {
            return ((value % by) + by) % by;
        }
    }
}
