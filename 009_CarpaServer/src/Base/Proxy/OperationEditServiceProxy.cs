/*
 * Points the base page proxy at its .ajax address and adds OperationUpdate and OperationInsert.
 * Both send the same single operSendObj value and report an int through onSuccess instead of
 * returning it.
 */
using Carpa.Collections;
using Carpa.Net;


namespace CarpaServer.Base.Proxy
{
    public class OperationEditServiceProxy : PageServiceProxy
    {
        public OperationEditServiceProxy()
            : base("CarpaServer/CarpaServer.Base.OperationEditService.ajax")
        {
        }

        public void OperationUpdate(IHashObject operSendObj, WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("OperationUpdate", new HashObject(new string[] { "operSendObj" }, operSendObj), onSuccess, null);
        }

        public void OperationInsert(IHashObject operSendObj, WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("OperationInsert", new HashObject(new string[] { "operSendObj" }, operSendObj), onSuccess, null);
        }
    }
}
