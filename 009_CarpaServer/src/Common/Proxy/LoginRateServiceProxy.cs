/*
 * Client proxy bound to the LoginRateService ajax path, inheriting everything else from
 * PageServiceProxy.
 */
namespace CarpaServer.Common.Proxy{
    using Carpa.Collections;
    using Carpa.Net;

    public class LoginRateServiceProxy : PageServiceProxy
    {

        public LoginRateServiceProxy()
            : base("CarpaServer/CarpaServer.Common.LoginRateService.ajax")
        {
        }
    }
}
