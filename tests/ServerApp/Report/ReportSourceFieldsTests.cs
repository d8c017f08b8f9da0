using System;
using System.Collections.Generic;
using System.Reflection;
using System.Web;
using CarpaServer.Report;
using Galbenia.Web.Script;
using Tests.ServerFramework;
using Xunit;

namespace Tests.ServerApp.Report
{
    /// <summary>
    /// The report sources rebuild their fields before each page is fetched: the ranking dimension
    /// and a subtotal that the user chose must survive the next page.
    /// </summary>
    public class ReportSourceFieldsTests : IDisposable
    {
        public ReportSourceFieldsTests()
        {
            // A login's session holds the account's connection string, which the data sources take.
            HttpContext.Current = new FakeRequest("/Report/SaleTop.gaml", "", "GET", null, "")
                .CreateContext(new Dictionary<string, object> { { "connectionString", "Data Source=none" } });
        }

        public void Dispose()
        {
            HttpContext.Current = null;
        }

        private static void InitField(object source, params object[] keysAndValues)
        {
            HashObject query = new HashObject();
            for (int i = 0; i < keysAndValues.Length; i += 2) query[(string)keysAndValues[i]] = keysAndValues[i + 1];
            source.GetType().GetMethod("InitField", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(source, new object[] { query });
        }

        [Fact]
        public void SaleRankingKeepsItsDimensionAndFollowsTheMethod()
        {
            SaleTopDataSource source = new SaleTopDataSource();
            InitField(source, "querymethod", "ptypeid", "dlistfield", "ptypeid,colorid");
            // The next page of the same query.
            InitField(source, "querymethod", "ptypeid", "dlistfield", "ptypeid,colorid");
            Assert.Equal(new[] { "ptypeid" }, source.DimensionFields);

            InitField(source, "querymethod", "btypeid1", "dlistfield", "ptypeid,colorid");
            InitField(source, "querymethod", "btypeid", "dlistfield", "ptypeid,colorid");
            Assert.Equal("btypeid_busercode", source.SubtotalField);
        }

        [Fact]
        public void SendBillSummaryKeepsASubtotalOnTheLastListField()
        {
            QrySendBillSummaryDataSource source = new QrySendBillSummaryDataSource();
            InitField(source, "dlistfield", "branchid,etypeid");
            source.SetDefaultSubTotalField("etypeid_eusercode");

            InitField(source, "dlistfield", "branchid,etypeid");

            Assert.Equal("etypeid_eusercode", source.SubtotalField);
            Assert.Equal(new[] { "branchid" }, source.DimensionFields);
        }
    }
}
