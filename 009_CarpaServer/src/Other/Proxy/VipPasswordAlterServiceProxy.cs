using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's VipPasswordAlter page.
    /// </summary>
    public class VipPasswordAlterServiceProxy : PageServiceProxy
    {
        public VipPasswordAlterServiceProxy()
            : base("CarpaServer/CarpaServer.Other.VipPasswordAlterService.ajax")
        {
        }

        public void ChangePassword(Carpa.Collections.IHashObject obj2, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("ChangePassword", new Carpa.Collections.HashObject(new string[] { "obj2" }, new object[] { obj2 }), onSuccess);
        }
    }
}
