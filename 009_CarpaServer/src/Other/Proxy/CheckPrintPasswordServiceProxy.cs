using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's CheckPrintPassword page.
    /// </summary>
    public class CheckPrintPasswordServiceProxy : PageServiceProxy
    {
        public CheckPrintPasswordServiceProxy()
            : base("CarpaServer/CarpaServer.Other.CheckPrintPasswordService.ajax")
        {
        }

        public void GetPintPassword(int vchtype, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("GetPintPassword", new Carpa.Collections.HashObject(new string[] { "vchtype" }, new object[] { vchtype }), onSuccess);
        }
    }
}
