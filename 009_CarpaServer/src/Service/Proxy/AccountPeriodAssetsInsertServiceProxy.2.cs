/*
 * Client proxy for the AccountPeriodAssetsInsertService ajax endpoint. Every method wraps its one
 * argument in a HashObject under the parameter's name and invokes the server action of the same
 * name. It then hands the typed result to onSuccess without a failure callback. Most actions
 * report a bool, and GetCardData returns an IHashObject. The calls are independent: no state is
 * kept between them, so any ordering is up to the caller.
 */
namespace CarpaServer.Service.Proxy
{
    using Carpa.Net.Security;
    using Carpa.Net;
    using Carpa.Silverlight.Remoting.Convert;
    using Carpa.Silverlight.Remoting;
	using Carpa;
	using Carpa.Collections;
    using System.Collections.Generic;

    public class AccountPeriodAssetsInsertServiceProxy:PageServiceProxy
    {
        public AccountPeriodAssetsInsertServiceProxy(): base("CarpaServer/CarpaServer.Service.AccountPeriodAssetsInsertService.ajax")
        {
                
        }
    
        /// <summary>
        /// Sends par under the key "par" and reports the server's bool answer to onSuccess.
        /// </summary>
        public void SaveNull(IHashObject par,WebServiceSucceedEventHandler<bool> onSuccess)
        {

            base.Invoke<bool>("SaveNull",new Carpa.Collections.HashObject(new string[] { "par" },new object[] { par}),onSuccess,(WebServiceFailedEventHandler)null);
        }
    
        /// <summary>
        /// The list is sent under the key "list", the same key Save uses, but this call expects an
        /// IHashObject back rather than a bool.
        /// </summary>
        public void GetCardData(System.Collections.IList list,WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {

            base.Invoke<IHashObject>("GetCardData",new Carpa.Collections.HashObject(new string[] { "list" },new object[] { list}),onSuccess,(WebServiceFailedEventHandler)null);
        }
    
        /// <summary>
        /// IsHasData and IsIniAccountHasData both send one object under the key "o" and differ only
        /// in the server action they name.
        /// </summary>
        public void IsHasData(IHashObject o,WebServiceSucceedEventHandler<bool> onSuccess)
        {

            base.Invoke<bool>("IsHasData",new Carpa.Collections.HashObject(new string[] { "o" },new object[] { o}),onSuccess,(WebServiceFailedEventHandler)null);
        }
    
        public void IsIniAccountHasData(IHashObject o,WebServiceSucceedEventHandler<bool> onSuccess)
        {

            base.Invoke<bool>("IsIniAccountHasData",new Carpa.Collections.HashObject(new string[] { "o" },new object[] { o}),onSuccess,(WebServiceFailedEventHandler)null);
        }
    
        /// <summary>
        /// Sends the whole list in one request, so the server receives every item together rather
        /// than one call per item.
        /// </summary>
        public void Save(System.Collections.IList list,WebServiceSucceedEventHandler<bool> onSuccess)
        {

            base.Invoke<bool>("Save",new Carpa.Collections.HashObject(new string[] { "list" },new object[] { list}),onSuccess,(WebServiceFailedEventHandler)null);
        }
    
        public void SaveAssets(IHashObject o,WebServiceSucceedEventHandler<bool> onSuccess)
        {

            base.Invoke<bool>("SaveAssets",new Carpa.Collections.HashObject(new string[] { "o" },new object[] { o}),onSuccess,(WebServiceFailedEventHandler)null);
        }
    
    }
} 
