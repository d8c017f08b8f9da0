using System;
using Xunit;
using ZalmeZa.Utils;

namespace Tests.ZalmeZaUtils
{
    public class StringHelperTests
    {
        [Fact]
        public void DateToStrFormatsADateInvariantly()
        {
            Assert.Equal("2024-03-05", StringHelper.DateToStr(new DateTime(2024, 3, 5, 13, 4, 0)));
        }

        [Fact]
        public void DateToStrPassesTextAndDefaultsAndRejectsOtherTypes()
        {
            Assert.Equal("not a date", StringHelper.DateToStr("not a date"));
            Assert.Equal("-", StringHelper.DateToStr(null, "-"));
            Assert.Null(StringHelper.DateToStr(null));
            Assert.Throws<ArgumentOutOfRangeException>(() => StringHelper.DateToStr(DateTimeOffset.Now));
        }
    }
}
