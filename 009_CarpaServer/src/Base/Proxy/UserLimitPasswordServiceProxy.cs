using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy of the page service CarpaServer.Base.UserLimitPasswordService, as the client page that uses it calls it.
    /// </summary>
    public class UserLimitPasswordServiceProxy : PageServiceProxy
    {
        public UserLimitPasswordServiceProxy() : base("CarpaServer/CarpaServer.Base.UserLimitPasswordService.ajax") { }

        public void SavePassword(string etypeid, string password, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("SavePassword", new HashObject(new string[] {"etypeid", "password"}, new object[] {etypeid, password}), onSuccess);
        }
    }
}
