/*
 * Proxy for BuySuggestListService with seven calls that pass lists, hash objects or id strings and
 * report a typed result to their handler. Each method only packs its arguments into a named map
 * and forwards them, so any order in which these calls must run is left to the caller and not
 * enforced here.
 */
namespace CarpaServer.Buy.Proxy { 
	using global::System;
	using global::System.Collections;
	using global::System.Collections.Generic;
	using global::Carpa.Collections;
	using global::Carpa.Net;

	public class BuySuggestListServiceProxy : PageServiceProxy { 
		public BuySuggestListServiceProxy():
				base("CarpaServer/CarpaServer.Buy.BuySuggestListService.ajax") {
		}

		/// <summary>
		/// Sends an empty argument map and hands an IHashObject to the handler.
		/// </summary>
		public void SelectExpression(WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			base.Invoke<IHashObject>("SelectExpression", new HashObject(), onSuccess);
		}

		/// <summary>
		/// The whole list is wrapped as a single value under the key list.
		/// </summary>
		public void GetDataSource(IList list, WebServiceSucceedEventHandler<IList> onSuccess) {
			base.Invoke<IList>("GetDataSource", new HashObject(new string[] { "list" }, new object[] { list }), onSuccess);
		}

		public void GetRowSource(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			base.Invoke<IHashObject>("GetRowSource", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
		}

		public void SetSaveOrder(IList gridList, string branchId, string ktypeId, WebServiceSucceedEventHandler<string> onSuccess) {
			base.Invoke<string>("SetSaveOrder", new HashObject(new string[] { "gridList", "branchId", "ktypeId" }, new object[] { gridList, branchId, ktypeId }), onSuccess);
		}

		public void InsertOrderMaster(string Number, string KtypeID, string BranchID, string btypeid, WebServiceSucceedEventHandler<int> onSuccess) {
			base.Invoke<int>("InsertOrderMaster", new HashObject(new string[] { "Number", "KtypeID", "BranchID", "btypeid" }, new object[] { Number, KtypeID, BranchID, btypeid }), onSuccess);
		}

		/// <summary>
		/// nVchCode is taken as a string, while InsertOrderMaster reports an int through its
		/// handler.
		/// </summary>
		public void InsertBakDlyOrder(IList DataInfo, string nVchCode, string KtypeID, string BranchID, WebServiceSucceedEventHandler<int> onSuccess) {
			base.Invoke<int>("InsertBakDlyOrder", new HashObject(new string[] { "DataInfo", "nVchCode", "KtypeID", "BranchID" }, new object[] { DataInfo, nVchCode, KtypeID, BranchID }), onSuccess);
		}

		/// <summary>
		/// The Param hash object is nested whole as one value under the key Param.
		/// </summary>
		public void GetVchNumber(IHashObject Param, WebServiceSucceedEventHandler<string> onSuccess) {
			base.Invoke<string>("GetVchNumber", new HashObject(new string[] { "Param" }, new object[] { Param }), onSuccess);
		}
	}
}
