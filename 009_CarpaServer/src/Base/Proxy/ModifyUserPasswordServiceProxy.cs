using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy of the page service CarpaServer.Base.ModifyUserPasswordService, as the client page that uses it calls it.
    /// </summary>
    public class ModifyUserPasswordServiceProxy : PageServiceProxy
    {
        public ModifyUserPasswordServiceProxy() : base("CarpaServer/CarpaServer.Base.ModifyUserPasswordService.ajax") { }

        /// <summary>
        /// Whether oldPassword is the login user's password, compared without letter case.
        /// </summary>
        public void CheckPassword(string oldPassword, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("CheckPassword", new HashObject(new string[] {"oldPassword"}, oldPassword), onSuccess);
        }

        /// <summary>
        /// Saves password as the login user's password when oldPassword is his password, compared
        /// as CheckPassword compares it.
        /// </summary>
        public void SavePassword(string oldPassword, string password, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("SavePassword", new HashObject(new string[] {"oldPassword", "password"}, new object[] {oldPassword, password}), onSuccess);
        }
    }
}
