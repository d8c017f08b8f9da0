using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using CarpaServer.Base;
using Galbenia.Web.Script;
using Tests.ServerFramework;
using Xunit;

namespace Tests.ServerApp.Base
{
    /// <summary>
    /// The balance reports by auxiliary item keep the cents of the procedure's amounts, both in the
    /// per-currency columns (AcBalanceAssistService) and in the subtotal column
    /// (Ac_BalanceAssistCombinationService).
    /// </summary>
    public class BalanceAssistReportTests : IDisposable
    {
        public BalanceAssistReportTests()
        {
            // A login's session holds the account's connection string, which the data sources take.
            HttpContext.Current = new FakeRequest("/Base/AcBalanceAssist.gaml", "", "GET", null, "")
                .CreateContext(new Dictionary<string, object> { { "connectionString", "Data Source=none" } });
        }

        public void Dispose()
        {
            HttpContext.Current = null;
        }

        [Fact]
        public void PerCurrencyColumnsKeepTheCents()
        {
            string[] figures = { "fbeginbalancedebitfor", "fbeginbalancedebit", "fbeginbalancecreditfor", "fbeginbalancecredit",
                "fdebitfor", "fdebit", "fcreditfor", "fcredit", "fytddebitfor", "fytddebit", "fytdcreditfor", "fytdcredit",
                "fendbalancedebitfor", "fendbalancedebit", "fendbalancecreditfor", "fendbalancecredit" };
            DataTable rows = new DataTable();
            rows.Columns.Add("cname", typeof(string));
            rows.Columns.Add("fieldvaluename", typeof(string));
            rows.Columns.Add("usercode", typeof(string));
            rows.Columns.Add("fullname", typeof(string));
            foreach (string figure in figures) rows.Columns.Add(figure, typeof(decimal));
            DataRow row = rows.NewRow();
            row["cname"] = "美元";
            row["fieldvaluename"] = "客户A";
            row["usercode"] = "001";
            row["fullname"] = "应收账款";
            foreach (string figure in figures) row[figure] = 0m;
            row["fdebitfor"] = 1234567.89m;
            rows.Rows.Add(row);
            DataTable currencies = new DataTable();
            currencies.Columns.Add("FullName", typeof(string));
            currencies.Rows.Add("美元");

            AcBalanceAssistService.AcBalanceDataSource source = new AcBalanceAssistService.AcBalanceDataSource(new HashObject());
            source.CnameHash = currencies;
            DataTable pivoted = source.DataDeal(rows);

            Assert.Equal(1234567.89m, Convert.ToDecimal(pivoted.Rows[0]["美元fdebitfor"]));
        }

        [Fact]
        public void SubtotalKeepsTheCents()
        {
            DataTable rows = new DataTable();
            rows.Columns.Add("account", typeof(string));
            rows.Columns.Add("客户A", typeof(decimal));
            rows.Columns.Add("客户B", typeof(decimal));
            rows.Rows.Add("应收账款", 1234567.89m, 0.02m);

            DataTable summed = new Ac_BalanceAssistCombinationService.Ac_BalanceAssistCombinationDataSource(new HashObject()).CountSum(rows);

            Assert.Equal(1234567.91m, Convert.ToDecimal(summed.Rows[0]["小计"]));
        }
    }
}
