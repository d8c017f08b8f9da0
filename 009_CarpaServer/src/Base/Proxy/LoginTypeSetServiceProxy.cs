using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy of the page service CarpaServer.Base.LoginTypeSetService, as the client page that uses it calls it.
    /// </summary>
    public class LoginTypeSetServiceProxy : PageServiceProxy
    {
        public LoginTypeSetServiceProxy() : base("CarpaServer/CarpaServer.Base.LoginTypeSetService.ajax") { }

        public void SetLoginMode(int mode)
        {
            Invoke("SetLoginMode", new HashObject(new string[] {"mode"}, mode));
        }
    }
}
