/*
 * A client proxy for CapitalTransferBillService, built on MoneyBillServiceProxy rather than
 * directly on PageServiceProxy. Each of its seven server calls comes as a pair: an asynchronous
 * overload that passes the result to a callback with no failure handler, and a blocking overload
 * that returns the result. Arguments travel in a HashObject keyed by parameter name, and the
 * server method name is given as a string literal.
 */
namespace CarpaServer.Vch.Proxy {
	using Carpa.Net;
	using Carpa.Collections;
	using CarpaServer.Services;
	using System.Collections;
	using System.Collections.Generic;
	
	
	public class CapitalTransferBillServiceProxy : MoneyBillServiceProxy {
		
		public CapitalTransferBillServiceProxy() : 
				base("CarpaServer/CarpaServer.Vch.CapitalTransferBillService.ajax") {
		}
				
		public void GetCurrPeriod(string stypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			this.Invoke<IHashObject>("GetCurrPeriod", new HashObject(new string[] {"stypeid"}, new object[] {stypeid}), onSuccess, ((WebServiceFailedEventHandler)(null)));
		}
		
		public IHashObject GetCurrPeriod(string stypeid) {
			return this.Invoke<IHashObject>("GetCurrPeriod", new HashObject(new string[] {"stypeid"}, new object[] {stypeid}));
		}

		/// <summary>
		/// The misspelt name is sent as written, so it has to match the server method exactly.
		/// </summary>
		public void GetDefultDepartment(string etypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			this.Invoke<IHashObject>("GetDefultDepartment", new HashObject(new string[] {"etypeid"}, new object[] {etypeid}), onSuccess, ((WebServiceFailedEventHandler)(null)));
		}
		
		public IHashObject GetDefultDepartment(string etypeid) {
			return this.Invoke<IHashObject>("GetDefultDepartment", new HashObject(new string[] {"etypeid"}, new object[] {etypeid}));
		}

		public void GetNewBillCode(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			this.Invoke<IHashObject>("GetNewBillCode", new HashObject(new string[] {"bill"}, new object[] {bill}), onSuccess, ((WebServiceFailedEventHandler)(null)));
		}
		
		public IHashObject GetNewBillCode(IHashObject bill) {
			return this.Invoke<IHashObject>("GetNewBillCode", new HashObject(new string[] {"bill"}, new object[] {bill}));
		}

		/// <summary>
		/// The key here is stypeId with a capital I, which differs in case from the stypeid used by
		/// GetCurrPeriod and OperatorSubsiteLimit. The literal key is what gets sent.
		/// </summary>
		public void StypeIsInit(string stypeId, WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("StypeIsInit", new HashObject(new string[] {"stypeId"}, new object[] {stypeId}), onSuccess, ((WebServiceFailedEventHandler)(null)));
		}
		
		public bool StypeIsInit(string stypeId) {
			return this.Invoke<bool>("StypeIsInit", new HashObject(new string[] {"stypeId"}, new object[] {stypeId}));
		}

		/// <summary>
		/// The queryParams hash is forwarded whole under its own name rather than spread into
		/// separate keys.
		/// </summary>
		public void GetBankAccountIdentity(IHashObject queryParams, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			this.Invoke<IHashObject>("GetBankAccountIdentity", new HashObject(new string[] {"queryParams"}, new object[] {queryParams}), onSuccess, ((WebServiceFailedEventHandler)(null)));
		}
		
		public IHashObject GetBankAccountIdentity(IHashObject queryParams) {
			return this.Invoke<IHashObject>("GetBankAccountIdentity", new HashObject(new string[] {"queryParams"}, new object[] {queryParams}));
		}

		/// <summary>
		/// This checks a permission for the given stypeid. The blocking overload below lets callers
		/// branch on the bool before continuing.
		/// </summary>
		public void OperatorSubsiteLimit(string stypeid, WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("OperatorSubsiteLimit", new HashObject(new string[] {"stypeid"}, new object[] {stypeid}), onSuccess, ((WebServiceFailedEventHandler)(null)));
		}
		
		public bool OperatorSubsiteLimit(string stypeid) {
			return this.Invoke<bool>("OperatorSubsiteLimit", new HashObject(new string[] {"stypeid"}, new object[] {stypeid}));
		}

		/// <summary>
		/// ConfirmBill returns a non-generic IList, which is why System.Collections is imported.
		/// </summary>
		public void ConfirmBill(IHashObject bill, WebServiceSucceedEventHandler<IList> onSuccess) {
			this.Invoke<IList>("ConfirmBill", new HashObject(new string[] {"bill"}, new object[] {bill}), onSuccess, ((WebServiceFailedEventHandler)(null)));
		}
		
		public IList ConfirmBill(IHashObject bill) {
			return this.Invoke<IList>("ConfirmBill", new HashObject(new string[] {"bill"}, new object[] {bill}));
		}
	}
}
