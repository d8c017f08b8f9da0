using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's BillStyleConfig page.
    /// </summary>
    public class BillStyleConfigServiceProxy : PageServiceProxy
    {
        public BillStyleConfigServiceProxy()
            : base("CarpaServer/CarpaServer.Other.BillStyleConfigService.ajax")
        {
        }

        public void GetBillConfig(object arg0, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetBillConfig", new Carpa.Collections.HashObject(new string[] { "arg0" }, new object[] { arg0 }), onSuccess);
        }

        public void UpdateCfg(string vchtype, string usedtype, string groupid, string arg3, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("UpdateCfg", new Carpa.Collections.HashObject(new string[] { "vchtype", "usedtype", "groupid", "arg3" }, new object[] { vchtype, usedtype, groupid, arg3 }), onSuccess);
        }
    }
}
