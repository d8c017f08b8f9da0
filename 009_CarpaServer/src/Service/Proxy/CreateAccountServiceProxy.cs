/*
 * Client proxy for the account-creation service that maps each method onto a remote operation of
 * the same name. Every call wraps its arguments in a HashObject whose name array and value array
 * line up by position, then passes it to Invoke. Most operations have two overloads: one delivers
 * the result to onSuccess and returns void, the other returns the result to the caller. Create and
 * CheckMoney exist only in the callback form.
 */
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Service.Proxy {
    /// <summary>
    /// http://localhost:8081/CarpaServer/CarpaServer.Service.CreateAccountService.ajax
    /// </summary>
    public class CreateAccountServiceProxy : PageServiceProxy {
        public CreateAccountServiceProxy() : base("CarpaServer/CarpaServer.Service.CreateAccountService.ajax") { }
        
		/// <summary>
		/// The four int flags are sent as boxed integers under lowercase keys in the order stypeid,
		/// isrecrete, endinitial, ckbusiness, ckaccount. The values array must stay in that same
		/// order, or a flag would be sent under another flag's key.
		/// </summary>
		public void Create(string stypeid, int isrecrete, int endinitial, int ckbusiness, int ckaccount,WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			this.Invoke<System.Collections.IList>("Create", new HashObject(new []{"stypeid", "isrecrete", "endinitial", "ckbusiness", "ckaccount"},new object[]{stypeid, isrecrete, endinitial, ckbusiness, ckaccount}) , onSuccess, null);
		}
		
		/// <summary>
        /// 计算公式:(多余货物的单价 - 欠少货物的单价)的小计  
        /// 不带批号是正确的
        /// 期初应求的过俩键新结束 转入应收账款/预收账款                       
		/// arrears_init   应收账款 Settle_way 1=nqty/unit_rate 1 -Settle_way 1=1 
		/// Secret_init    预收账款 Settle_way 1=nqty/unit_rate 1 -Settle_way 1=1
        /// </summary>
        /// <param name="stypeids"></param>
		public void BillToArapIni(string stypeids,WebServiceSucceedEventHandler onSuccess) {
			// Takes one stypeids string rather than a single id, and neither overload returns a
			// value; the callback form only signals completion.
			this.Invoke("BillToArapIni", new HashObject(new []{"stypeids"},new object[]{stypeids}) , onSuccess, null);
		}
		public void BillToArapIni(string stypeids) {
			this.Invoke("BillToArapIni", new HashObject(new []{"stypeids"},new object[]{stypeids}));
		}
		
		/// <summary>
        /// 获取存货s_type所有的ID
        /// </summary>
		public string GetAllStypeId() {
			// Sends an empty HashObject because the operation takes no arguments, and returns the
			// result as one string.
			return this.Invoke<string>("GetAllStypeId", new HashObject());
		}
		public void GetAllStypeId(WebServiceSucceedEventHandler<string> onSuccess) {
			this.Invoke<string>("GetAllStypeId", new HashObject() , onSuccess, null);
		}
		
		/// <summary>
        /// flag=1 Rv_amount  不能大于 1 Rv_amount 
		///      =2 SpendAmount 不能大于 1 SpendAmount                         	
        /// 销售不能大于应收款 应收款:Rv_amount	采购不能大于应付款 :SpendAmount
        /// </summary>
        /// <param name="stypeid"></param>
        /// <param name="flag">flag: 2 采购</param>
		public void CheckMoney(string stypeid, int flag,WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			// flag is sent as an int alongside stypeid. The result is a non-generic IList, so this
			// proxy does not fix its element type.
			this.Invoke<System.Collections.IList>("CheckMoney", new HashObject(new []{"stypeid", "flag"},new object[]{stypeid, flag}) , onSuccess, null);
		}
		
		/// <summary>
        /// 检查是否需要建账
        /// 否将stypeid的状态置为“已建账”
        /// </summary>
        /// <param name="stypeid"></param>
		public void GetNoCreateStype(string stypeid,WebServiceSucceedEventHandler<string> onSuccess) {
			this.Invoke<string>("GetNoCreateStype", new HashObject(new []{"stypeid"},new object[]{stypeid}) , onSuccess, null);
		}
		public string GetNoCreateStype(string stypeid) {
			return this.Invoke<string>("GetNoCreateStype", new HashObject(new []{"stypeid"},new object[]{stypeid}));
		}
		
		/// <summary>
		/// The keys here are spelled ckAccount and ckBuisness, which differ in case and spelling
		/// from the ckaccount and ckbusiness keys that Create sends. Each call sends its keys
		/// exactly as written.
		/// </summary>
		public void GetAccountIniInfo(string stypeid, int ckAccount, int ckBuisness,WebServiceSucceedEventHandler<string> onSuccess) {
			this.Invoke<string>("GetAccountIniInfo", new HashObject(new []{"stypeid", "ckAccount", "ckBuisness"},new object[]{stypeid, ckAccount, ckBuisness}) , onSuccess, null);
		}
		public string GetAccountIniInfo(string stypeid, int ckAccount, int ckBuisness) {
			return this.Invoke<string>("GetAccountIniInfo", new HashObject(new []{"stypeid", "ckAccount", "ckBuisness"},new object[]{stypeid, ckAccount, ckBuisness}));
		}
		
		/// <summary>
        /// 判断此单位是否需要学机构审批
        /// true(需要)  false(不需要) Autownumber_in
        /// </summary>
        /// <param name="stypeid"></param>
		public void IsSelfVerify(string stypeid,WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("IsSelfVerify", new HashObject(new []{"stypeid"},new object[]{stypeid}) , onSuccess, null);
		}
		public bool IsSelfVerify(string stypeid) {
			return this.Invoke<bool>("IsSelfVerify", new HashObject(new []{"stypeid"},new object[]{stypeid}));
		}
    }
}
