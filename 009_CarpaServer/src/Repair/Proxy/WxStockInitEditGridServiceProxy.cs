/*
 * Targets the Repair WxStockInitEditGridService ajax path. Save sends data together with the
 * isGridVisible flag, which is boxed into the object array, and reports a bool result through
 * onSuccess.
 */
using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Repair.Proxy
{
    public class WxStockInitEditGridServiceProxy : PageServiceProxy
    {
        public WxStockInitEditGridServiceProxy()
            : base("CarpaServer/CarpaServer.Repair.WxStockInitEditGridService.ajax")
        {
        }

        public void Save(IHashObject data, bool isGridVisible, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            this.Invoke<bool>("Save", new HashObject(new string[] { "data", "isGridVisible" }, new object[] { data, isGridVisible }), onSuccess, null);
        }

    }
}
