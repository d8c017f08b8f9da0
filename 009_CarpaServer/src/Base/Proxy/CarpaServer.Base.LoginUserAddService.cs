using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Base.Proxy {
    /// <summary>
    /// 操作员设置界面数据操作服务
    /// </summary>
    public class LoginUserAddServiceProxy : PageServiceProxy {

        /// <summary>
        /// 操作员设置界面数据操作服务
        /// </summary>
        public LoginUserAddServiceProxy(): base("CarpaServer/CarpaServer.Base.LoginUserAddService.ajax") {
        }
    }
}
//END OF FILE
