using System;
using CarpaClient;
using Xunit;

namespace Tests.Client.Root
{
    /// <summary>
    /// The detail and line pages pass the chosen date range to the server's queries as text
    /// (DateToStr.doDateToStr): a date as "yyyy-MM-dd", no date as the caller's default, and a
    /// date already given as text as it is.
    /// </summary>
    public class DateToStrTests
    {
        [Fact]
        public void AQueryDateGoesAsYearMonthDayAndNoDateAsTheDefault()
        {
            object start = new DateTime(2026, 3, 5, 8, 30, 0);
            Assert.Equal("2026-03-05", DateToStr.doDateToStr(start, ""));
            Assert.Equal("2026-03-05", start.doDateToStr(null));
            Assert.Equal("", DateToStr.doDateToStr(null, ""));
            Assert.Equal("2026-01-31", DateToStr.doDateToStr("2026-01-31", ""));
        }
    }
}
