using Tests.ServerApplication;
using Xunit;

namespace Tests.ServerApp.Login
{
    /// <summary>
    /// The login page service, as the client's login posts to it through the started web application.
    /// </summary>
    public class LoginServiceTests
    {
        [Fact]
        public void ALoginIsRefusedWhenTheDatabaseCannotBeReached()
        {
            string json = "{\"user\":{\"name\":\"admin\",\"password\":\"\",\"verificationCode\":\"1\",\"database\":\"d\",\"lockNum\":\"1\","
                + "\"userRank\":\"1\",\"HardDiskNo\":\"1\",\"MacAddress\":\"1\",\"LoginType\":0}}";
            string[] response = WebApplication.Instance.Post("/CarpaServer/CarpaServer.LoginService.ajax", "UserLogin", json, null);

            Assert.Equal("200", response[0]);
            Assert.Contains("连接数据库失败", response[1]);
        }
    }
}
