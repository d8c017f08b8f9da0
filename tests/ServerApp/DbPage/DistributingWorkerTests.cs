using System.Data;
using CarpaServer.DbPage;
using Xunit;

namespace Tests.ServerApp.DbPage
{
    /// <summary>
    /// Spreading the rows of a report over the values of one column (sizes), one row per key.
    /// </summary>
    public class DistributingWorkerTests
    {
        [Fact]
        public void AValueWithTrailingSpacesKeepsItsQuantityInItsColumn()
        {
            DataTable table = new DataTable();
            table.Columns.Add("ptypeid", typeof(string));
            table.Columns.Add("sizeid", typeof(string));
            table.Columns.Add("qty", typeof(decimal));
            table.Rows.Add("p1", "S  ", 2m);
            table.Rows.Add("p1", "M", 3m);
            DistributingWorker worker = new DistributingWorker
            {
                Table = table,
                DistributingField = "sizeid",
                KeyFields = new[] { "ptypeid" },
                ChildFields = new[] { "qty" },
                TotalFields = new[] { "qty" }
            };

            DataRow row = worker.DistributingTable.Rows[0];
            Assert.Equal(2m, row[DistributingWorker.GetDistributingField("S", "qty")]);
            Assert.Equal(3m, row[DistributingWorker.GetDistributingField("M", "qty")]);
        }
    }
}
