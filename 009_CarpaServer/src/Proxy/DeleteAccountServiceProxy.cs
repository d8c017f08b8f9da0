using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Proxy
{
    /// <summary>
    /// The page service of the client's DeleteAccount dialog, opened by the account set list
    /// (AccountManage, CloudManager).
    /// </summary>
    public class DeleteAccountServiceProxy : PageServiceProxy
    {
        public DeleteAccountServiceProxy()
            : base("CarpaServer/CarpaServer.DeleteAccountService.ajax")
        {
        }

        /// <summary>
        /// Deletes the account set whose database is realdbname (fullname is its display name);
        /// onSuccess gets whether it was deleted.
        /// </summary>
        public void DelAccount(string realdbname, string fullname, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("DelAccount", new HashObject(new string[] { "realdbname", "fullname" }, new object[] { realdbname, fullname }), onSuccess);
        }
    }
}
