/*
 * Client-side proxies that reach server page services through the PageServiceProxy base class,
 * each bound to one service path ending in .ajax. Each method packs its arguments into a
 * HashObject keyed by the parameter names and hands that to base.Invoke along with the remote
 * method name as a string.
 */
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Test.Proxy
{
    /// <summary>
    /// Declares no methods of its own and only sets the service path.
    /// </summary>
    public class FloatingImgTestServiceProxy : Carpa.Net.PageServiceProxy
    {
        public FloatingImgTestServiceProxy():base("CarpaServer/CarpaServer.Test.FloatingImgTestService.ajax")
        {
        }
    }
}

namespace CarpaServer.Service.Proxy
{
    public class AccountingPeriodAssistServiceProxy : Carpa.Net.PageServiceProxy
    {
        public AccountingPeriodAssistServiceProxy():base("CarpaServer/CarpaServer.Service.AccountingPeriodAssistService.ajax")
        {
        }
        public void GetExchange( int cId, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            // Passes null as the failure handler, so only the success callback is supplied.
            base.Invoke<Carpa.Collections.IHashObject>( "GetExchange", 
(Carpa.Collections.IHashObject)new Carpa.Collections.HashObject(new string[] { "cId"},new object[] {cId}), onSuccess, (Carpa.Net.WebServiceFailedEventHandler)null);
        }

        /// <summary>
        /// This overload takes no callback and returns whatever base.Invoke returns.
        /// </summary>
        public Carpa.Collections.IHashObject GetExchange( int cId)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("GetExchange", 
(Carpa.Collections.IHashObject) new Carpa.Collections.HashObject(new string[] { "cId"}, new object[] { cId}));
        }

        public void Save( System.Collections.IList list, System.Collections.IList dynamicColum, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // The key "dynamicColum" is spelled exactly as the parameter name.
            base.Invoke<bool>( "Save", 
(Carpa.Collections.IHashObject)new Carpa.Collections.HashObject(new string[] { "list","dynamicColum"},new object[] {list,dynamicColum}), onSuccess, (Carpa.Net.WebServiceFailedEventHandler)null);
        }

        public void DeleteAll( Carpa.Collections.IHashObject o, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // The whole IHashObject goes under the single key "o" and is not unpacked into
            // separate keys.
            base.Invoke<bool>( "DeleteAll", 
(Carpa.Collections.IHashObject)new Carpa.Collections.HashObject(new string[] { "o"},new object[] {o}), onSuccess, (Carpa.Net.WebServiceFailedEventHandler)null);
        }
    }
}
