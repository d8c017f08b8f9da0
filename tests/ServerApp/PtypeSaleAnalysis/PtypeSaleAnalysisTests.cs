using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using CarpaServer.PtypeSaleAnalysis;
using CarpaServer.Tray;
using Galbenia.Web.Script;
using Tests.ServerFramework;
using Xunit;

namespace Tests.ServerApp.PtypeSaleAnalysis
{
    /// <summary>
    /// The brand monthly analysis masks the cost lines for an operator without the cost-price right;
    /// the other lines still show their year figure.
    /// </summary>
    public class PtypeSaleAnalysisTests : IDisposable
    {
        public PtypeSaleAnalysisTests()
        {
            // The system administrator's rights hold no cost-price right and are read without the database.
            HttpContext.Current = new FakeRequest("/PtypeSaleAnalysis/PtypeSaleAnalysis.gaml", "", "GET", null, "")
                .CreateContext(new Dictionary<string, object> { { "connectionString", "Data Source=none" },
                    { "database", "PtypeSaleAnalysisTests" }, { "userID", "sysadmin" }, { "loginF5mark", true } });
            TrayAppUtils.IsManager = true;
        }

        public void Dispose()
        {
            TrayAppUtils.IsManager = false;
            HttpContext.Current = null;
        }

        [Fact]
        public void AnUnmaskedLineShowsItsYearFigureWithoutTheCostPriceRight()
        {
            DataTable rows = new DataTable();
            rows.Columns.Add("line_no", typeof(string));
            rows.Columns.Add("item", typeof(string));
            rows.Columns.Add("yeardata", typeof(decimal));
            rows.Rows.Add("1", "销售数量", 12.5m);

            DataTable shown = new PtypeSaleAnalysisDataSource(new HashObject()).GetResultDataTable(rows);

            Assert.Equal("12.50", shown.Rows[0]["nyeardata"]);
        }
    }
}
