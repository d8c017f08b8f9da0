using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Tests.ServerApplication;
using Xunit;

namespace Tests.ServerApp.ImportOCX
{
    /// <summary>
    /// The Excel import (ImportOCX/ImportUtils.SendConfigData) first asks AXDBHelperService for the
    /// config that the import control posts on to ImportService/ImportData.ashx.
    /// </summary>
    public class AXDBHelperServiceTests
    {
        [Fact]
        public void TheImportConfigCarriesNoCredentials()
        {
            string[] response = WebApplication.Instance.Post("/CarpaServer/CarpaServer.ImportOCX.AXDBHelperService.ajax", "GetConfig", "{}", "00002",
                "Data Source=127.0.0.1,1;Initial Catalog=none;User ID=sa;Password=secret;Connect Timeout=1");

            Assert.Equal("200", response[0]);
            IHashObject config = JavaScriptSerializer.CreateInstance().Deserialize<HashObject>(response[1]);
            Assert.False(string.IsNullOrEmpty(config.GetValue<string>("connectionstring")));
            Assert.DoesNotContain("secret", response[1]);
        }
    }
}
