/*
 * Proxy for the Nvip VipIniCzEditService with one call that wraps a data map and forwards it to
 * the inherited Invoke.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Nvip.Proxy {
	[IgnoreServiceProxy]
  public class VipIniCzEditServiceProxy : PageServiceProxy {
    public VipIniCzEditServiceProxy() : base("CarpaServer/CarpaServer.Nvip.VipIniCzEditService.ajax") { }
    /// <summary>
    /// The map goes as one value under the key "data", and the reply reaches onSuccess typed as
    /// IHashObject.
    /// </summary>
    public void updatenVipCardSignStype(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
      Invoke<IHashObject>("updatenVipCardSignStype", ((IHashObject)new HashObject(new string[]{"data"}, new object[]{data})), onSuccess, null);
    }
  }
}
