using System.Collections.Generic;
using CarpaServer.ImportService;
using Galbenia.Web.Script;
using Xunit;

namespace Tests.ServerApp.ImportService
{
    /// <summary>
    /// The imports of initial data check each Excel row before anything is saved: a row that an
    /// action refuses gets its message (return code -2).
    /// </summary>
    public class ImportCheckTests
    {
        private static readonly ConnectData Connection = new ConnectData { ConnectionString = "Data Source=127.0.0.1;Initial Catalog=none" };

        private static IHashObjectList Rows(int count)
        {
            IHashObjectList rows = new HashObjectList();
            for (int i = 0; i < count; i++) rows.Add(new HashObject());
            return rows;
        }

        [Fact]
        public void TheRepairStockImportRefusesARowWithoutAProductCode()
        {
            ImportInitWxStock import = new ImportInitWxStock(Connection, "00001", new HashObject());
            import.SorDataList = Rows(1);

            List<ResultData> result = import.DoImport();

            Assert.Single(result);
            Assert.Equal(1, result[0].rowid);
            Assert.Equal(-2, result[0].returnid);
            Assert.Equal("商品编号不能为空!", result[0].errmsg);
        }

        [Fact]
        public void TheLendImportGivesEveryRefusedRowItsMessage()
        {
            ImportInitLent import = new ImportInitLent(Connection, "00001", new HashObject());
            import.Data = Rows(2);

            import.Check();

            Assert.Equal(2, import.Msg.Count);
            Assert.All(import.Msg, m => Assert.Equal(-2, m.returnid));
            Assert.Equal(new[] { 1, 2 }, import.Msg.ConvertAll(m => m.rowid).ToArray());
            Assert.Equal("往来单位编号不能为空!", import.Msg[0].errmsg);
        }
    }
}
