using System.IO;
using System.Web;
using CarpaServer.ImportService;
using Xunit;

namespace Tests.ServerApp.ImportService
{
    /// <summary>
    /// The import handler (ImportService/ImportData.ashx, as the import control posts to it) checks
    /// each row of the opening stock-take before anything is saved.
    /// </summary>
    public class ImportDataTests
    {
        [Fact]
        public void TheStockTakeImportRefusesARowWithoutAProductCode()
        {
            // the key under which AXDBHelperService.GetConfig keeps the session's connection string
            HttpRuntime.Cache["stock-take-import"] = "Data Source=127.0.0.1;Initial Catalog=none";
            string query = "VALID=ComDataImportValidString&useraction=execsql&procname=GP_ImportIniStockDT"
                + "&config=" + HttpUtility.UrlEncode("{\"connectionstring\":\"stock-take-import\"}")
                + "&datatable=" + HttpUtility.UrlEncode("[{}]")
                + "&sqlparams=" + HttpUtility.UrlEncode("{\"userid\":\"00001\"}");
            StringWriter output = new StringWriter();
            HttpContext context = new HttpContext(new HttpRequest("ImportData.ashx", "http://localhost/ImportService/ImportData.ashx", query), new HttpResponse(output));

            new ImportData().ProcessRequest(context);
            context.Response.Flush();

            Assert.Contains("\"rowid\":1,\"returnid\":-2,\"errmsg\":\"商品编号不能为空!\"", output.ToString().Replace(" ", ""));
        }
    }
}
