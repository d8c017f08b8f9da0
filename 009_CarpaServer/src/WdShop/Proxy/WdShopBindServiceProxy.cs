/*
 * Client proxy for WdShop binding. AccountBinding sends the parashash map and expects an
 * IHashObject, while ClearAccountInfo takes no arguments.
 */
namespace CarpaServer.WdShop.Proxy    
{    
    public class WdShopBindServiceProxy: Carpa.Net.PageServiceProxy
    {    
            public WdShopBindServiceProxy(): base("CarpaServer/CarpaServer.WdShop.WdShopBindService.ajax") {}

            public void AccountBinding(Carpa.Collections.IHashObject parashash, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
            {            base.Invoke<Carpa.Collections.IHashObject>("AccountBinding", new Carpa.Collections.HashObject(new string[] { "parashash" }, new object[] { parashash }), onSuccess); }        

            /// <summary>
            /// ClearAccountInfo uses the non-generic Invoke and handler, so no result value comes
            /// back. Both of its overloads send an empty HashObject.
            /// </summary>
            public void ClearAccountInfo(Carpa.Net.WebServiceSucceedEventHandler onSuccess)
            {            base.Invoke("ClearAccountInfo", new Carpa.Collections.HashObject(), onSuccess); }            

            /// <summary>
            /// Calls the same remote name without a handler; the caller gets nothing back.
            /// </summary>
            public void ClearAccountInfo()
            {            base.Invoke("ClearAccountInfo", new Carpa.Collections.HashObject()); }            

            }    
}    
