using Tests.ServerApplication;
using Xunit;

namespace Tests.ServerApp
{
    /// <summary>
    /// Pages and web methods that read or change account data answer only a logged-in user.
    /// </summary>
    public class ServiceAccessTests
    {
        [Theory]
        [InlineData("SalePlan.SalePlanBillQueryService", "DoDelete", "{\"data\":{\"vchcode\":1,\"billstateid\":0}}")]
        [InlineData("Service.smsSendService", "DelTemp", "{\"id\":\"1\"}")]
        [InlineData("Stock.LoseOverFlowSearchDetailService", "_GetServerContextData", "{\"formId\":\"F1\",\"clientInfo\":{}}")]
        [InlineData("Stock.StockOverStockService", "_GetServerContextData", "{\"formId\":\"F1\",\"clientInfo\":{}}")]
        public void AServiceAsksForALogin(string service, string method, string json)
        {
            string[] response = WebApplication.Instance.Post("/CarpaServer/CarpaServer." + service + ".ajax", method, json, null);

            Assert.Equal("500", response[0]);
            Assert.Contains("会话已失效", response[1]);
        }

        /// <summary>
        /// The report designer's formula pages go to the login page without a login.
        /// </summary>
        [Fact]
        public void TheFormulaPagesAskForALogin()
        {
            Assert.Equal("302", WebApplication.Instance.GetPage("/UFO/UFO_Select.gspx", "stypeid=1&value=1")[0]);
            Assert.Equal("302", WebApplication.Instance.GetPage("/UFO/UFO_SelectAc.gspx", "stypeid=1&value=1")[0]);
        }
    }
}
