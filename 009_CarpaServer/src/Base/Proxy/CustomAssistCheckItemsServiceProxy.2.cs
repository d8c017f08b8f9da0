/*
 * Proxies the remote CustomAssistCheckItemsService at the .ajax address set in the constructor.
 * GetCheckItems, GetCheckItemsDetail and GetAssistDetailsUsed each come as a pair: one overload
 * takes an onSuccess handler and one returns the Invoke result. Deleted and DeletedDetails exist
 * only with bool handlers. Each call wraps its arguments in a HashObject whose names and values
 * line up by index.
 */
using System.Collections;
using System.Collections.Generic;
using System.Web;

using Carpa;
using Carpa.Collections;
using Carpa.Data;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    using CarpaServer;

    public class CustomAssistCheckItemsServiceProxy : PageServiceProxy
    {
        public CustomAssistCheckItemsServiceProxy()
            : base("CarpaServer/CarpaServer.Base.CustomAssistCheckItemsService.ajax")
        {
        }


        public void GetCheckItems(WebServiceSucceedEventHandler<IList> onSuccess)
        {
            // GetCheckItems sends no arguments, so an empty HashObject is passed.
            this.Invoke<IList>("GetCheckItems", new HashObject(), onSuccess);
        }

        public IList GetCheckItems()
        {
            return this.Invoke<IList>("GetCheckItems", new HashObject());
        }

        public void GetCheckItemsDetail(Carpa.Collections.IHashObject par, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            this.Invoke("GetCheckItemsDetail", new HashObject(new string[] { "par" }, new object[] { par }), onSuccess);
        }

        public IList GetCheckItemsDetail(Carpa.Collections.IHashObject par)
        {
            return this.Invoke<IList>("GetCheckItemsDetail", new HashObject(new string[] { "par" }, new object[] { par }));
        }

        public void Deleted(Carpa.Collections.IHashObject par, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // Deleted and DeletedDetails send the same par map under the same key and differ only
            // in the operation name string.
            this.Invoke("Deleted", new HashObject(new string[] { "par" }, new object[] { par }), onSuccess);
        }

        public void DeletedDetails(Carpa.Collections.IHashObject par, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            this.Invoke("DeletedDetails", new HashObject(new string[] { "par" }, new object[] { par }), onSuccess);
        }

        public void GetAssistDetailsUsed(string typeId, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // typeId is sent as a string, and the int result type is fixed by the handler here and
            // by Invoke<int> in the returning overload.
            this.Invoke("GetAssistDetailsUsed", new HashObject(new string[] { "typeId" }, new object[] { typeId }), onSuccess);
        }

        public int GetAssistDetailsUsed(string typeId)
        {
            return this.Invoke<int>("GetAssistDetailsUsed", new HashObject(new string[] { "typeId" }, new object[] { typeId }));
        }
    }
}
