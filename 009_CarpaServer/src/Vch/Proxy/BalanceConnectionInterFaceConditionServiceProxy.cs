/*
 * Fetches a list for one int scaleTypeId through a handler overload and a returning overload. Both
 * overloads send the same operation name and key.
 */
namespace CarpaServer.Vch.Proxy {

	public class BalanceConnectionInterFaceConditionServiceProxy : Carpa.Net.PageServiceProxy {

		public BalanceConnectionInterFaceConditionServiceProxy() : base("CarpaServer/CarpaServer.Vch.BalanceConnectionInterFaceConditionService.ajax") {}

		public void GetEntryCodeFormat(int scaleTypeId, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			this.Invoke<System.Collections.IList>("GetEntryCodeFormat", new Carpa.Collections.HashObject(new string[] { "scaleTypeId" }, new object[] { scaleTypeId }), onSuccess);
		}

		/// <summary>
		/// Same request as the handler overload above, but returns Invoke's IList to the caller
		/// instead of taking onSuccess.
		/// </summary>
		public System.Collections.IList GetEntryCodeFormat(int scaleTypeId) {
			return this.Invoke<System.Collections.IList>("GetEntryCodeFormat", new Carpa.Collections.HashObject(new string[] { "scaleTypeId" }, new object[] { scaleTypeId }));
		}
	}
}
