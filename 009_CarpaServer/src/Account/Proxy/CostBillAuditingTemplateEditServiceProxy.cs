/*
 * Proxy for the CostBillAuditingTemplateEditService endpoint, built on GridModelServiceProxy
 * rather than the plain page proxy. CheckAssists and GetAccountIdentity each exist as a
 * handler-based and a returning overload that share the remote name and keys. save is available
 * only with a handler and reports an int.
 */
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.QP.Proxy;

namespace CarpaServer.Account.Proxy
{
    public class CostBillAuditingTemplateEditServiceProxy : GridModelServiceProxy
    {
		public CostBillAuditingTemplateEditServiceProxy() : base("CarpaServer/CarpaServer.Account.CostBillAuditingTemplateEditService.ajax") { }
		
        /// <summary>
        /// Both IDs go under the keys "atypeid" and "stypeid" in that order. Swapping the arguments
        /// at a call site puts each value under the other's key without any error.
        /// </summary>
        public void CheckAssists(string atypeid, string stypeid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess){
				this.Invoke<bool>("CheckAssists",new HashObject( new string[]{ "atypeid","stypeid" }, new object[]{ atypeid, stypeid }), onSuccess, null);
		}
    
		public bool CheckAssists(string atypeid, string stypeid){
				return this.Invoke<bool>("CheckAssists",new HashObject( new string[]{ "atypeid","stypeid" }, new object[]{ atypeid, stypeid }));
		}
		

        public void save(IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess){
				this.Invoke<int>("save",new HashObject( new string[]{ "data" }, new object[]{ data }), onSuccess, null);
		}
    

        public void GetAccountIdentity(IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<IHashObject> onSuccess){
				this.Invoke<IHashObject>("GetAccountIdentity",new HashObject( new string[]{ "data" }, new object[]{ data }), onSuccess, null);
		}
    
		public IHashObject GetAccountIdentity(IHashObject data){
				return this.Invoke<IHashObject>("GetAccountIdentity",new HashObject( new string[]{ "data" }, new object[]{ data }));
		}
    }
}
