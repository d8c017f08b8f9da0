/*
 * Sets a state on bills through one operation that is offered both with an onSuccess handler and
 * as a returning overload.
 */
namespace CarpaServer.Stock.Proxy {

	public class PullSignalBillServiceProxy : Carpa.Net.PageServiceProxy {

		public PullSignalBillServiceProxy() : base("CarpaServer/CarpaServer.Stock.PullSignalBillService.ajax") {}

		/// <summary>
		/// billids is a single string and billstate an int, and the IList result is given to
		/// onSuccess rather than returned.
		/// </summary>
		public void ExecuteBillState(string billids, int billstate, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			this.Invoke<System.Collections.IList>("ExecuteBillState", new Carpa.Collections.HashObject(new string[] { "billids", "billstate" }, new object[] { billids, billstate }), onSuccess);
		}

		public System.Collections.IList ExecuteBillState(string billids, int billstate) {
			return this.Invoke<System.Collections.IList>("ExecuteBillState", new Carpa.Collections.HashObject(new string[] { "billids", "billstate" }, new object[] { billids, billstate }));
		}
	}
}
