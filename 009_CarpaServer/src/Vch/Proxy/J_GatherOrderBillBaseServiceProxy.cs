/*
 * Proxy for the J_GatherOrderBillBaseService ajax address, exposing DelInvoice, whose hash-object
 * result reaches the caller through onSuccess.
 */
namespace CarpaServer.Vch.Proxy
{
    using Carpa.Collections;
    using Carpa.Net;
    
    public class J_GatherOrderBillBaseServiceProxy: PageServiceProxy
    {
        public J_GatherOrderBillBaseServiceProxy() : 
                base("CarpaServer/CarpaServer.Vch.J_GatherOrderBillBaseService.ajax")
        {
        }
        
        public void DelInvoice(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // Sends obj under the key "obj" and passes null as Invoke's last argument.
            this.Invoke<IHashObject>("DelInvoice", new HashObject(new string[] {
                            "obj"}, new object[] {
                            obj}), onSuccess, null);
        }
    }
}
