using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ImportAX;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace Tests.Tools
{
    /// <summary>
    /// The import control's reading of the chosen Excel file (what its Browse button does once the
    /// file dialog returns), the checks before the import and the server's results. Those members
    /// are private to the control and its file dialog can't be driven here, so the tests call them
    /// by reflection.
    /// </summary>
    public class ImportActiveXTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "ImportAXTests-" + Guid.NewGuid().ToString("N"));
        private readonly ImportActiveX ax;

        public ImportActiveXTests()
        {
            XDisplay.Ensure();
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "config.xml"),
@"<XmlConfig>
  <ShowTitle>t</ShowTitle><Filter>'|</Filter><ExcelName>t.xls</ExcelName>
  <Tables><Table><Name>Sheet</Name><StoreName>P_Import</StoreName><ColumnsData>
    <ColumnData><Target>@Code</Target><MaxLength>3</MaxLength><NotNull>1</NotNull></ColumnData>
    <ColumnData><Target>@Qty</Target><DataType>System.Int32</DataType></ColumnData>
  </ColumnsData></Table></Tables>
</XmlConfig>");
            ax = new ImportActiveX();
            ax.Show();
            Set("_xmlName", Path.Combine(dir, "config.xml"));
            Set("configString", "config={\"connectionstring\":\"c\"}");
        }

        public void Dispose()
        {
            ax.Dispose();
            Directory.Delete(dir, true);
        }

        private void Set(string field, object value)
        {
            typeof(ImportActiveX).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ax, value);
        }

        private object Get(string field)
        {
            return typeof(ImportActiveX).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ax);
        }

        private object Call(string method)
        {
            return typeof(ImportActiveX).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ax, null);
        }

        private DataTable LoadExcel(params string[][] rows)
        {
            string path = Path.Combine(dir, "data.xls");
            IWorkbook workbook = new HSSFWorkbook();
            ISheet sheet = workbook.CreateSheet("Sheet");
            for (int i = 0; i < rows.Length; i++)
            {
                IRow row = sheet.CreateRow(i);
                for (int j = 0; j < rows[i].Length; j++)
                    row.CreateCell(j).SetCellValue(rows[i][j]);
            }
            using (FileStream fs = File.Create(path))
                workbook.Write(fs);
            Set("_currentExclePath", path);
            ax.ExcelPath = path;
            Call("LoadExcel");
            return (DataTable)((DataGridView)ax.Controls["dataGridView1"]).DataSource;
        }

        [Fact]
        public void TheChosenExcelFileFillsTheGridAndTheImportRequest()
        {
            DataTable dt = LoadExcel(new[] { "编号", "数量" }, new[] { "A1", "5" }, new[] { "A2", "7" });

            Assert.Equal(new[] { "编号", "数量" }, new[] { dt.Columns[0].ColumnName, dt.Columns[1].ColumnName });
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal("A2", dt.Rows[1][0]);
            Assert.Equal("VALID=ComDataImportValidString&&config={\"connectionstring\":\"c\"}&&sqlparams="
                + "&&datatable=[{\"@Code\":\"A1\",\"@Qty\":\"5\"},{\"@Code\":\"A2\",\"@Qty\":\"7\"}]"
                + "&&procname=P_Import&&useraction=execsql", Get("requestString"));
        }

        [Fact]
        public void EmptyRowsAndAnEarlierResultColumnAreNotRead()
        {
            DataTable dt = LoadExcel(new[] { "编号", "数量", "导入结果" }, new[] { "A1", "5", "导入成功" }, new[] { " ", "" }, new[] { "A+&", "7" });

            Assert.Equal(2, dt.Columns.Count);
            Assert.Equal(2, dt.Rows.Count);
            Assert.Contains("datatable=[{\"@Code\":\"A1\",\"@Qty\":\"5\"},{\"@Code\":\"A%2B%26\",\"@Qty\":\"7\"}]", (string)Get("requestString"));
        }

        [Fact]
        public void TheChecksBeforeTheImportReportEmptyTooLongMistypedAndForbiddenValues()
        {
            Call("ReadXmlConfig");
            Set("_filterString", "'|");
            LoadExcel(new[] { "编号", "数量" }, new[] { "A1", "5" }, new[] { "", "x" }, new[] { "A2345", "6" }, new[] { "A'", "7" });

            Assert.False((bool)Call("FilterData"));
            Assert.Equal("第2行【编号】列的数据不允许为空。\n第3行【编号】列的数据长度超过了系统允许长度。\n第4行【编号】列的数据，使用了系统禁用字符。\n"
                + "第2行【数量】列的数据类型不对。\n", Get("errorMessage"));

            LoadExcel(new[] { "编号", "数量" }, new[] { "A1", "5" });
            Assert.True((bool)Call("FilterData"));
        }

        [Fact]
        public void TheServersResultsAreShownOnTheirRowsInRowOrder()
        {
            LoadExcel(new[] { "编号", "数量" }, new[] { "A1", "5" }, new[] { "A2", "6" }, new[] { "A3", "7" });
            Set("result", "[{\"rowid\":3,\"returnid\":-2,\"errmsg\":\"no unit\"},{\"rowid\":1,\"returnid\":0,\"errmsg\":\"\"},{\"rowid\":2,\"returnid\":-1,\"errmsg\":\"dup\"}]");
            Call("UpdateResult");

            DataTable dt = (DataTable)((DataGridView)ax.Controls["dataGridView1"]).DataSource;
            Assert.Equal("导入结果", dt.Columns[0].ColumnName);
            Assert.Equal(new object[] { "导入成功", "导入失败:dup", "验证失败:no unit" }, new[] { dt.Rows[0][0], dt.Rows[1][0], dt.Rows[2][0] });
        }
    }
}
