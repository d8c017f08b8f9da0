using Tests.ServerApplication;
using Xunit;

namespace Tests.ServerApp
{
    /// <summary>
    /// Pages and web methods that read or change account data answer only a logged-in user, and
    /// the ones tied to a right ask for it first.
    /// </summary>
    public class ServiceAccessTests
    {
        private const string Unreachable = "Data Source=127.0.0.1,1;Initial Catalog=none;User ID=none;Password=none;Connect Timeout=1";

        [Theory]
        [InlineData("SalePlan.SalePlanBillQueryService", "DoDelete", "{\"data\":{\"vchcode\":1,\"billstateid\":0}}")]
        [InlineData("Service.smsSendService", "DelTemp", "{\"id\":\"1\"}")]
        [InlineData("Service.SmsMessageService", "Save", "{\"data\":{\"account\":\"a\",\"pwd\":\"p\"}}")]
        [InlineData("SysUtils.CommonQueryService", "DeleteQueryShema", "{\"querySchemaId\":1}")]
        [InlineData("Stock.LoseOverFlowSearchDetailService", "_GetServerContextData", "{\"formId\":\"F1\",\"clientInfo\":{}}")]
        [InlineData("Stock.StockOverStockService", "_GetServerContextData", "{\"formId\":\"F1\",\"clientInfo\":{}}")]
        [InlineData("ShopExchange.EshopDeleteGoodsSetteingService", "DeleteGoodsSetting", "{\"usercode\":\"P01\"}")]
        [InlineData("Service.KaiZhangJMService", "Start", "{\"branchid\":\"00004\"}")]
        [InlineData("Service.KaiZhangService", "EndStart", "{\"startdate\":\"2020-01-01\"}")]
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

        /// <summary>
        /// An operator's department save, the partner price page's button flags and an operator's
        /// group assignment ask for the operator's right (here from a server that is not there, or
        /// an account that no login put into the session) before anything else.
        /// </summary>
        [Theory]
        [InlineData("Base.DeptLineService", "Save", "{\"obj\":{\"typeid\":\"0000100001\",\"usercode\":\"D01\",\"fullname\":\"部门一\",\"comment\":\"\"}}")]
        [InlineData("PriceSet.UBtypeInfoService", "_GetServerContextData", "{\"formId\":\"F1\",\"clientInfo\":{\"UBtypeInfoDataSource\":{\"PageSize\":10,\"ShowAll\":false,\"ConfigGUID\":\"g\"},\"__GridInfos\":{\"g\":{\"NumberTypeNames\":{\"numberFields\":{}},\"BaseInfoColumns\":[]}}}}")]
        [InlineData("Service.UserGroupManageService", "addUserGroup", "{\"ugidlist\":\"1\",\"userId\":\"00003\"}", "Limit.get_LIMIT_USERCONFIG_OPERATOR_USERGROUP")]
        [InlineData("Service.UserGroupManageService", "delUserGroup", "{\"ugidlist\":\"1\",\"userId\":\"00003\"}", "Limit.get_LIMIT_USERCONFIG_OPERATOR_USERGROUP")]
        public void ARightIsCheckedFirst(string service, string method, string json, string check = "LoginUserInfo.CheckLimit")
        {
            string[] response = WebApplication.Instance.Post("/CarpaServer/CarpaServer." + service + ".ajax", method, json, "00002", Unreachable);

            Assert.Equal("500", response[0]);
            Assert.Contains(check, response[1]);
        }
    }
}
