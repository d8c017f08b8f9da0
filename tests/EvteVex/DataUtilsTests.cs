using System.Collections.Generic;
using EvteVex.SysUtils;
using Galbenia.Web.Script;
using Xunit;

namespace Tests.EvteVex
{
    public class DataUtilsTests
    {
        [Fact]
        public void GetListIndexSkipsRowsWhereOnlyOneSideIsNull()
        {
            List<object> rows = new List<object> {
                new HashObject(new[] { "typeid" }, 1),
                new HashObject(new[] { "typeid" }, new object[] { null }),
                new HashObject(new[] { "typeid" }, 2),
            };

            Assert.Equal(2, rows.GetListIndex("typeid", 2, 0));
            Assert.Equal(1, rows.GetListIndex("typeid", null, 0));
        }
    }
}
