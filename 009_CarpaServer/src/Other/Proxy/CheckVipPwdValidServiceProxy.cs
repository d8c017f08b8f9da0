using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's CheckVipPwdValid page.
    /// </summary>
    public class CheckVipPwdValidServiceProxy : PageServiceProxy
    {
        public CheckVipPwdValidServiceProxy()
            : base("CarpaServer/CarpaServer.Other.CheckVipPwdValidService.ajax")
        {
        }

        public void CheckVIPPassword(int saveCardIDTemp, string logPassword, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("CheckVIPPassword", new Carpa.Collections.HashObject(new string[] { "saveCardIDTemp", "logPassword" }, new object[] { saveCardIDTemp, logPassword }), onSuccess);
        }
    }
}
