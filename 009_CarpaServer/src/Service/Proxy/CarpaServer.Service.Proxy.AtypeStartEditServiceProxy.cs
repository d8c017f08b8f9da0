/*
 * Wraps the AtypeStartEditService ajax endpoint. AtypeStartSave sends one map under "obj" and uses
 * the non-generic WebServiceSucceedEventHandler, so the callback receives no typed result.
 */
using Carpa.Net;
using Carpa.Collections;
using System.Data.Common;
using Carpa;

namespace CarpaServer.Service.Proxy
{
    public class AtypeStartEditServiceProxy : PageServiceProxy
    {
        public AtypeStartEditServiceProxy( ) : base("CarpaServer/CarpaServer.Service.AtypeStartEditService.ajax")
        {
        }
        public void AtypeStartSave( IHashObject obj,WebServiceSucceedEventHandler onSuccess )
        {
            Invoke("AtypeStartSave",new HashObject(new string[] { "obj" },new object[] { obj}),onSuccess);
        }
    }
}
