// Does the browser's part for the import control, as 004_CarpaClient/src/ImportOCX/ImportUtils.cs
// does through the ActiveX host: creates ImportAX.ImportActiveX, checks GetVersion and calls send.
// Beforehand it writes, beside ImportAX.dll where the control looks for them, an import
// configuration and the Excel file it names, with a few rows to import.
using System;
using System.Configuration;
using System.IO;
using ImportAX;
using Microsoft.Win32;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

static class Program
{
    [STAThread]
    static void Main()
    {
        string dir = Path.GetDirectoryName(typeof(ImportActiveX).Assembly.Location);
        File.WriteAllText(Path.Combine(dir, "ImportExample.xml"),
@"<XmlConfig>
  <ShowTitle>地区导入(示例)</ShowTitle>
  <Filter>'""</Filter>
  <ExcelName>ImportExample.xls</ExcelName>
  <Tables>
    <Table>
      <Name>地区</Name>
      <StoreName>ImportExample</StoreName>
      <ColumnsData>
        <ColumnData><Target>@UserCode</Target><MaxLength>26</MaxLength><NotNull>1</NotNull></ColumnData>
        <ColumnData><Target>@FullName</Target><MaxLength>66</MaxLength><NotNull>1</NotNull></ColumnData>
        <ColumnData><Target>@Rate</Target><DataType>System.Decimal</DataType></ColumnData>
      </ColumnsData>
    </Table>
  </Tables>
</XmlConfig>");
        string excel = Path.Combine(dir, "ImportExample.xls");
        IWorkbook workbook = new HSSFWorkbook();
        ISheet sheet = workbook.CreateSheet("地区");
        string[][] rows = { new[] { "编号", "名称", "税率" }, new[] { "001", "华东", "0.13" }, new[] { "002", "华南", "0.09" } };
        for (int i = 0; i < rows.Length; i++)
        {
            IRow row = sheet.CreateRow(i);
            for (int j = 0; j < rows[i].Length; j++)
                row.CreateCell(j).SetCellValue(rows[i][j]);
        }
        using (FileStream fs = File.Create(excel))
            workbook.Write(fs);

        // The control sizes its window by the Windows version it reads from the registry. Mono's
        // registry has no such key: the example keeps a registry of its own and writes it there.
        if (Type.GetType("Mono.Runtime") != null)
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(dir, "registry"));
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\Microsoft\Windows NT\CurrentVersion"))
                key.SetValue("ProductName", Environment.OSVersion.VersionString);
        }

        ImportActiveX ax = new ImportActiveX();
        Console.WriteLine("GetVersion: " + ax.GetVersion());
        string connstring = "{\"connectionstring\":\"" + ConfigurationManager.AppSettings["ConnectionString"] + "\"}";
        connstring = connstring.Replace("}", string.Format(",\"version\": \"{0}\",\"name\":\"{1}\",\"useragent\":\"{2}\",\"userid\": \"{4}\"{3}",
            Environment.Version, "Mono", "ImportAXExample", "}", "00000"));
        Console.WriteLine("Browse... and choose " + excel + ", then 导入 posts it to " + ConfigurationManager.AppSettings["PostPath"]);
        ax.send(connstring, "ImportExample.xml", ConfigurationManager.AppSettings["PostPath"], 10, null);
    }
}
