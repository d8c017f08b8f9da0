/*
 * Sends a delete request for one template id to a remote service and takes its string result only
 * as an onSuccess handler; there is no overload that returns a value.
 */
using Carpa.Net;

using Carpa.Collections;
namespace CarpaServer.Service.Proxy {
  public class SMSEditTempWithGroupServiceProxy : PageServiceProxy {
    public SMSEditTempWithGroupServiceProxy() : base("CarpaServer/CarpaServer.Service.SMSEditTempWithGroupService.ajax") { }
    public void DeleteSMSTemplate(int id, WebServiceSucceedEventHandler<string> onSuccess) {
      Invoke<string>("DeleteSMSTemplate", new HashObject(new string[] { "id" }, new object[] { id }), onSuccess, null);
    }
  }
}
