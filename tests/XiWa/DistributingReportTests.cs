using System;
using System.Collections;
using System.Web.SessionState;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Tests.ServerFramework;
using Xunit;

namespace Tests.XiWa
{
    /// <summary>
    /// The report that spreads a XiWa list's amounts over date periods, opened as the client
    /// opens it: the list's form first, then the report's form with the list's pager id; and its chart.
    /// </summary>
    [Collection("XWSettings")]
    public class DistributingReportTests
    {
        private const string GridInfo = "\"__GridInfos\":{\"g\":{\"NumberTypeNames\":{\"numberFields\":{}},\"BaseInfoColumns\":[{\"TypeName\":\"xwtestgoods\",\"DataField\":\"ptypeid\",\"DisplayFields\":\"pfullname\"}]}}";
        private const string Periods = "[{\"name\":\"1月\",\"startdate\":\"2024-01-01\",\"enddate\":\"2024-01-31\"},{\"name\":\"2月\",\"startdate\":\"2024-02-01\",\"enddate\":\"2024-02-29\"}]";

        /// <summary>Opens the list's form, then the report's form over the list's pager.</summary>
        private static FakeRequest OpenReport(string list, string report, SessionStateItemCollection session)
        {
            SalesData.Register();
            session[SalesData.ProfileKey] = "book1";
            FakeRequest listForm = FakeRequest.PostAjax("/Tests/Tests.XiWa.SalesListService.ajax", "_GetServerContextData",
                "{\"formId\":\"" + list + "\",\"clientInfo\":{\"sales\":{\"PageSize\":10,\"ShowAll\":false,\"ConfigGUID\":\"g\"}," + GridInfo + "}}", session);
            Assert.Equal(200, listForm.Status);

            return FakeRequest.PostAjax("/Galbenia.Web/Galbenia.Web.UI.DateDistributingReportService.ajax", "_GetServerContextData",
                "{\"formId\":\"" + report + "\",\"clientInfo\":{\"list\":{\"PageSize\":10,\"ShowAll\":false,\"ConfigGUID\":\"g\"}," + GridInfo +
                ",\"__Params\":{\"pagerID\":\"\\u0024" + list + "\\u0024sales\",\"dateField\":\"billdate\",\"dateList\":" + Periods +
                ",\"gridInfo\":{\"numberFields\":{\"amount\":\"金额\"},\"summaryFields\":[\"amount\"],\"baseInfoFields\":{\"xw$xwtestgoods$ptypeid\":{\"pfullname\":\"商品\"}}," +
                "\"baseInfoKeyFields\":{\"xw$xwtestgoods$ptypeid\":\"ptypeid\"},\"otherColumnFields\":[],\"dateColumnsFields\":[]}}}}", session);
        }

        [Fact]
        public void TheDateReportSumsEachGoodsAmountsIntoItsPeriodColumns()
        {
            FakeRequest report = OpenReport("F1", "F2", new SessionStateItemCollection());

            IHashObject data = JavaScriptSerializer.CreateInstance().Deserialize<HashObject>(report.ResponseText);
            Assert.True(data.GetValue<bool>("ExistsOther"), report.ResponseText);
            IHashObject page = data.GetValue<IHashObject>("list").GetValue<IHashObject>("FirstPageData");
            IList fields = (IList)page["fields"];
            IList rows = (IList)page["rows"];
            Func<int, string, object> cell = (row, field) => ((IList)rows[row])[fields.IndexOf(field)];
            Assert.Equal(3, rows.Count);
            Assert.Equal("钢笔", cell(0, "ptypeid_pfullname"));
            Assert.Equal(new object[] { 10, 5, null, 15 }, new[] { cell(0, "amount_1月"), cell(0, "amount_2月"), cell(0, "amount_其他"), cell(0, "amount_合计") });
            Assert.Equal(7, cell(1, "amount_1月"));
            Assert.Equal(1, cell(2, "amount_其他"));
        }

        [Fact]
        public void TheDateChartPlotsEachPeriodsTotalOfTheReport()
        {
            SessionStateItemCollection session = new SessionStateItemCollection();
            OpenReport("C1", "C2", session);

            FakeRequest chart = FakeRequest.PostAjax("/Galbenia.Web/Galbenia.Web.UI.DistributingChartService.ajax", "_GetServerContextData",
                "{\"formId\":\"C3\",\"clientInfo\":{\"chart\":{},\"__Params\":{\"pagerID\":\"\\u0024C2\\u0024list\",\"chartType\":1,\"distList\":" + Periods +
                ",\"hidedFields\":[],\"numberDecimalScale\":{},\"gridInfo\":{\"numberFields\":{\"amount\":\"金额\"},\"summaryFields\":[\"amount\"]}}}}", session);

            Assert.Contains("\"items\":[{\"title\":\"金额\",\"xLabels\":[\"1月\",\"2月\"],\"yValues\":[17,5]}]", chart.ResponseText);
        }

        [Fact]
        public void ThePeriodsOfADateSpanRunFromTheWeekOrMonthOfItsFirstDayToThatOfItsLast()
        {
            Func<DateTime, DateTime, int, string, object[]> periods = (min, max, type, field) =>
            {
                ArrayList values = new ArrayList();
                foreach (IHashObject period in (IList)new Galbenia.Web.UI.GroupDateDataPagerSource(min, max, type).GetItemList(0, 0)) values.Add(period[field]);
                return values.ToArray();
            };
            // Sunday 2024-01-07 lies in the week of Monday 2024-01-01; Monday 2024-01-15 starts a week of its own.
            Assert.Equal(new object[] { new DateTime(2024, 1, 1), new DateTime(2024, 1, 8), new DateTime(2024, 1, 15) }, periods(new DateTime(2024, 1, 7), new DateTime(2024, 1, 15), 1, "startdate"));
            Assert.Equal(new object[] { "2024年01月", "2024年02月", "2024年03月" }, periods(new DateTime(2024, 1, 20), new DateTime(2024, 3, 15), 2, "name"));
        }
    }
}
