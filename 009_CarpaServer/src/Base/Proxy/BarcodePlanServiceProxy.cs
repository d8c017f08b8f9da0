/*
 * Proxy for BarcodePlanService in which each operation has two overloads: one takes a
 * WebServiceSucceedEventHandler and passes the result to it, the other takes no handler and either
 * returns the value from Invoke or, for DelBarcodePlan, returns nothing. Both overloads of a pair
 * build the same argument map, so a key change must be made in both.
 */
namespace CarpaServer.Base.Proxy { 
	using global::System;
	using global::System.Collections;
	using global::System.Collections.Generic;
	using global::Carpa.Collections;
	using global::Carpa.Net;

	public class BarcodePlanServiceProxy : PageServiceProxy { 
		public BarcodePlanServiceProxy():
				base("CarpaServer/CarpaServer.Base.BarcodePlanService.ajax") {
		}

		public void DelBarcodePlan(string planID, WebServiceSucceedEventHandler onSuccess) {
			base.Invoke("DelBarcodePlan", new HashObject(new string[] { "planID" }, new object[] { planID }), onSuccess);
		}

		/// <summary>
		/// Without a handler, nothing about the outcome of the deletion comes back to the caller.
		/// </summary>
		public void DelBarcodePlan(string planID) {
			base.Invoke("DelBarcodePlan", new HashObject(new string[] { "planID" }, new object[] { planID }));
		}

		public void returnBarcodePlanID(string planID, WebServiceSucceedEventHandler<int> onSuccess) {
			base.Invoke<int>("returnBarcodePlanID", new HashObject(new string[] { "planID" }, new object[] { planID }), onSuccess);
		}

		public int returnBarcodePlanID(string planID) {
			return base.Invoke<int>("returnBarcodePlanID", new HashObject(new string[] { "planID" }, new object[] { planID }));
		}

		/// <summary>
		/// A call with no parameters still sends an empty HashObject rather than no argument map.
		/// </summary>
		public void DoQuery(WebServiceSucceedEventHandler<IList> onSuccess) {
			base.Invoke<IList>("DoQuery", new HashObject(), onSuccess);
		}

		public IList DoQuery() {
			return base.Invoke<IList>("DoQuery", new HashObject());
		}

		public void ReturnPtypeFormatID(string planID, WebServiceSucceedEventHandler<int> onSuccess) {
			base.Invoke<int>("ReturnPtypeFormatID", new HashObject(new string[] { "planID" }, new object[] { planID }), onSuccess);
		}

		/// <summary>
		/// The planID key string, not the C# parameter name, is what names the argument in the
		/// request.
		/// </summary>
		public int ReturnPtypeFormatID(string planID) {
			return base.Invoke<int>("ReturnPtypeFormatID", new HashObject(new string[] { "planID" }, new object[] { planID }));
		}
	}
}
