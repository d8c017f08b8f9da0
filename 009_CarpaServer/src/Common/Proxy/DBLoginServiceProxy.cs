using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// The page service of the client's administrator login (Common/DBLogin): by the account
    /// administrator's name and password, or by the security key's number and password.
    /// </summary>
    public class DBLoginServiceProxy : PageServiceProxy
    {
        public DBLoginServiceProxy()
            : base("CarpaServer/CarpaServer.Common.DBLoginService.ajax")
        {
        }

        /// <summary>
        /// Whether the login (username, password, isdoglogin) is accepted.
        /// </summary>
        public void DBLogin(IHashObject hash, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("DBLogin", new HashObject(new string[] { "hash" }, new object[] { hash }), onSuccess);
        }

        /// <summary>
        /// The number of the security key the server reads.
        /// </summary>
        public void GetDogNo(WebServiceSucceedEventHandler<string> onSuccess)
        {
            Invoke<string>("GetDogNo", new HashObject(), onSuccess);
        }
    }
}
