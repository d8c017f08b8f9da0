using System;

namespace CarpaClient.Other
{
    /// <summary>
    /// The Gregorian calendar's figures that the perpetual calendar page (Calendar) lays its month out with.
    /// </summary>
    public static class MyCalendar
    {
        /// <summary>
        /// The days of February in the year: 29 in a leap year, else 28.
        /// </summary>
        public static int LeepYear(int year)
        {
            return DateTime.IsLeapYear(year) ? 29 : 28;
        }

        /// <summary>
        /// The day of the week of the date, Sunday 0 to Saturday 6: the first cell of the month.
        /// </summary>
        public static int GetDayOfWeek(int year, int month, int day)
        {
            return (int)new DateTime(year, month, day).DayOfWeek;
        }
    }
}
