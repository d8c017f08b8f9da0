/*
 * Proxy for the StypeCopyAuditService endpoint. Every call here takes an onSuccess handler, and
 * none has a returning overload. The string arguments are passed through untouched. Depending on
 * the call, results come back as an IList, a bool or a string.
 */
using System.Collections.Generic;
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Auditing.Proxy
{
    public class StypeCopyAuditServiceProxy : Carpa.Net.PageServiceProxy
    {
		public StypeCopyAuditServiceProxy() : base("CarpaServer/CarpaServer.Auditing.StypeCopyAuditService.ajax") { }
		
        public void GetBillAuditingInfo(string stypeid, Carpa.Net.WebServiceSucceedEventHandler<IList> onSuccess){
				this.Invoke<IList>("GetBillAuditingInfo",new HashObject( new string[]{ "stypeid" }, new object[]{ stypeid }), onSuccess, null);
		}
    

        public void GetToStypeExsitBillname(string inStypeIDs, string inBilltypes, Carpa.Net.WebServiceSucceedEventHandler<IList> onSuccess){
				this.Invoke<IList>("GetToStypeExsitBillname",new HashObject( new string[]{ "inStypeIDs","inBilltypes" }, new object[]{ inStypeIDs, inBilltypes }), onSuccess, null);
		}
    

        /// <summary>
        /// Shares the "inStypeIDs" and "inBilltypes" key names with GetToStypeExsitBillname.
        /// Renaming one of those keys needs the matching change in both calls.
        /// </summary>
        public void SaveData(string stypefrom, string inStypeIDs, string inBilltypes, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess){
				this.Invoke<bool>("SaveData",new HashObject( new string[]{ "stypefrom","inStypeIDs","inBilltypes" }, new object[]{ stypefrom, inStypeIDs, inBilltypes }), onSuccess, null);
		}
    

        public void SonStypeid(string inStypeto, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess){
				this.Invoke<string>("SonStypeid",new HashObject( new string[]{ "inStypeto" }, new object[]{ inStypeto }), onSuccess, null);
		}
    }
}
