using Carpa.Net;

namespace CarpaServer.Bill.RetailBill.Proxy
{
    /// <summary>
    /// The page service of the client's RetailLock page.
    /// </summary>
    public class RetailLockServiceProxy : PageServiceProxy
    {
        public RetailLockServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.RetailBill.RetailLockService.ajax")
        {
        }

        /// <summary>
        /// Whether the password is the operator's.
        /// </summary>
        public void CheckPassWord(string password, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("CheckPassWord", new Carpa.Collections.HashObject(new string[] { "password" }, new object[] { password }), onSuccess);
        }
    }
}
