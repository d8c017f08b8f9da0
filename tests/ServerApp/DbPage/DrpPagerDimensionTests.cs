using System.Data;
using CarpaServer.DbPage;
using Galbenia.Web.Script;
using Xunit;

namespace Tests.ServerApp.DbPage
{
    /// <summary>
    /// The report pager's key fields follow the display dimension that a report sets for each
    /// query.
    /// </summary>
    public class DrpPagerDimensionTests
    {
        private class GoodsPager : DrpDbPagerDataSource
        {
            public GoodsPager() : base("Data Source=none") { }

            protected override DataTable DoQuery(DbHelper dbHelper)
            {
                return new DataTable();
            }
        }

        [Fact]
        public void TheKeyFieldsFollowANewDisplayDimension()
        {
            GoodsPager pager = new GoodsPager();
            pager.AddDimensionField("ptypeid");
            pager.AddDimensionField("colorid");
            pager.AddDimensionField("sizeid");
            pager.SetDisplayDimendion(1);
            Assert.Equal(new[] { "ptypeid" }, pager.DimKeyFields);

            pager.SetDisplayDimendion(3);
            Assert.Equal(new[] { "ptypeid", "colorid", "sizeid" }, pager.DimKeyFields);
        }
    }
}
