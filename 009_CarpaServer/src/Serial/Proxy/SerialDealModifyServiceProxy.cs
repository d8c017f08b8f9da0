/*
 * Proxy for the serial modification service. SaveSerialData sends the caller's hash under 'obj'
 * and hands the int result to onSuccess.
 */
namespace CarpaServer.Serial.Proxy{
  public class SerialDealModifyServiceProxy: Carpa.Net.PageServiceProxy{
  public SerialDealModifyServiceProxy() : base("CarpaServer/CarpaServer.Serial.SerialDealModifyService.ajax") {}
  public void SaveSerialData(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess){
    base.Invoke<int>("SaveSerialData", new Carpa.Collections.HashObject(new []{"obj"}, obj), onSuccess, null);
  }
  }
}
