/*
 * Proxy for the Ac_ItemsEditService endpoint. GetStypeList and Save are handler-only. productName
 * and GetAccountIdentity also have blocking overloads that return the result directly.
 */
using System.Collections.Generic;
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    public class Ac_ItemsEditServiceProxy : Carpa.Net.PageServiceProxy
    {
		public Ac_ItemsEditServiceProxy() : base("CarpaServer/CarpaServer.Base.Ac_ItemsEditService.ajax") { }
		
        public void GetStypeList(IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<IList> onSuccess){
				this.Invoke<IList>("GetStypeList",new HashObject( new string[]{ "data" }, new object[]{ data }), onSuccess, null);
		}
    

        /// <summary>
        /// Takes no arguments, so an empty HashObject is sent and only the method name selects the
        /// remote call.
        /// </summary>
        public void productName(Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess){
				this.Invoke<string>("productName",new HashObject(), onSuccess, null);
		}
    
		public string productName(){
				return this.Invoke<string>("productName",new HashObject());
		}
		

        /// <summary>
        /// This Save reports an IHashObject, unlike the Save calls of the other Base edit proxies
        /// here, which report an int or a bool.
        /// </summary>
        public void Save(IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<IHashObject> onSuccess){
				this.Invoke<IHashObject>("Save",new HashObject( new string[]{ "data" }, new object[]{ data }), onSuccess, null);
		}
    

        public void GetAccountIdentity(IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<IHashObject> onSuccess){
				this.Invoke<IHashObject>("GetAccountIdentity",new HashObject( new string[]{ "data" }, new object[]{ data }), onSuccess, null);
		}
    
		public IHashObject GetAccountIdentity(IHashObject data){
				return this.Invoke<IHashObject>("GetAccountIdentity",new HashObject( new string[]{ "data" }, new object[]{ data }));
		}
    }
}
