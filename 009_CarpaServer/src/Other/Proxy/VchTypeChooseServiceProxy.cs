using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's VchTypeChoose page.
    /// </summary>
    public class VchTypeChooseServiceProxy : PageServiceProxy
    {
        public VchTypeChooseServiceProxy()
            : base("CarpaServer/CarpaServer.Other.VchTypeChooseService.ajax")
        {
        }

        public void UpdataVchType(int vchType, string vchTypeStr, Carpa.Net.WebServiceSucceedEventHandler<object> onSuccess)
        {
            base.Invoke<object>("UpdataVchType", new Carpa.Collections.HashObject(new string[] { "vchType", "vchTypeStr" }, new object[] { vchType, vchTypeStr }), onSuccess);
        }
    }
}
