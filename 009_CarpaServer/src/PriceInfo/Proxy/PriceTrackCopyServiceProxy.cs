/*
 * Proxy for the PriceInfo PriceTrackCopyService with a single callback-only call.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.PriceInfo.Proxy {
  [IgnoreServiceProxy]
  public class PriceTrackCopyServiceProxy : PageServiceProxy {
    public PriceTrackCopyServiceProxy() : base("CarpaServer/CarpaServer.PriceInfo.PriceTrackCopyService.ajax") { }
    /// <param name="obj">kTypeid, fPrice, fInPrice, inBillCode</param>
    public void PriceTrackCopy(IHashObject obj, WebServiceSucceedEventHandler<int> onSuccess) {
      // The fields listed above travel inside the one "obj" entry rather than as separate keys,
      // and the reply is read as an int.
      Invoke<int>("PriceTrackCopy", ((IHashObject)new HashObject(new string[]{"obj"}, new object[]{obj})), onSuccess, null);
    }
  }
}
