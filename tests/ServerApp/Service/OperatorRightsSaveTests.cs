using Tests.ServerApplication;
using Xunit;

namespace Tests.ServerApp.Service
{
    /// <summary>
    /// The operator's password and rights pages save only what the operator's own rights allow,
    /// as the buttons that open them do (PowerAction, UserConfigBaseAction, UserGroupListAction).
    /// </summary>
    public class OperatorRightsSaveTests
    {
        const string Db = "Data Source=127.0.0.1,1;Initial Catalog=none;User ID=none;Password=none;Connect Timeout=1";

        [Fact]
        public void AnOperatorChangesNoOtherOperatorsPassword()
        {
            string[] response = WebApplication.Instance.Post("/CarpaServer/CarpaServer.Service.ChangePassword2Service.ajax", "UpdatePassword",
                "{\"typeid\":\"00003\",\"password\":\"123456\"}", "00002", Db);

            Assert.Equal("500", response[0]);
            Assert.Contains("不能修改他人密码", response[1]);
        }

        /// <summary>
        /// A role's or all operators' rights are the super user's (00001) to set; one operator's
        /// rights need the right to modify them, read before anything is written (here the read
        /// ends for want of the account that a login puts into the session).
        /// </summary>
        [Fact]
        public void RightsAreSavedOnlyAfterTheCallersOwnRightsAreChecked()
        {
            string[] role = WebApplication.Instance.Post("/CarpaServer/CarpaServer.QP.Service.DisplayUserLimitBaseService.ajax", "Save",
                "{\"data\":{\"setGroupLimit\":true,\"ugid\":\"1\",\"allEdit\":false,\"QX_1\":true}}", "00002", Db);
            string[] one = WebApplication.Instance.Post("/CarpaServer/CarpaServer.QP.Service.DisplayUserLimitBaseService.ajax", "Save",
                "{\"data\":{\"etypeid\":\"00003\",\"allEdit\":false,\"QX_1\":true}}", "00002", Db);
            string[] all = WebApplication.Instance.Post("/CarpaServer/CarpaServer.Service.DisplayUserLimitBaseService.ajax", "Save",
                "{\"data\":{\"etypeid\":\"00003\",\"allEdit\":true,\"QX_1\":true}}", "00002", Db);

            Assert.Contains("您没有设置权限的权限", role[1]);
            Assert.Contains("Limit.get_LIMIT_USERCONFIG_OPERATOR_MODIFY_LIMIT", one[1]);
            Assert.DoesNotContain("GetSecurityInfo", one[1]);
            Assert.Contains("您没有设置权限的权限", all[1]);
        }
    }
}
