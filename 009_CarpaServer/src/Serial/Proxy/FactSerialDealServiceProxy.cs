/*
 * Proxy for the Serial FactSerialDealService with one callback-only call that sends a code string.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Serial.Proxy {
  [IgnoreServiceProxy]
  public class FactSerialDealServiceProxy : PageServiceProxy {
    public FactSerialDealServiceProxy() : base("CarpaServer/CarpaServer.Serial.FactSerialDealService.ajax") { }
    /// <summary>
    /// 清空箱唯一码表中箱码对应数据
    /// </summary>
    /// <param name="serial">箱码</param>
    public void DelSerial(string serial, WebServiceSucceedEventHandler<int> onSuccess) {
      // The code goes under the key "serial", and the reply is read as an int.
      Invoke<int>("DelSerial", ((IHashObject)new HashObject(new string[]{"serial"}, new object[]{serial})), onSuccess, null);
    }
  }
}
