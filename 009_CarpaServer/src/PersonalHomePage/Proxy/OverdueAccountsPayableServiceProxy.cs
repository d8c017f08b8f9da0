/*
 * Fetches two lists for overdue amounts, each through a pair of overloads. Both overloads of a
 * pair send the same name and the same single "param" key. They differ only in whether the IList
 * goes to onSuccess or is returned. The caller's IHashObject is passed whole, so which filter
 * fields it holds is decided by the caller.
 */
namespace CarpaServer.PersonalHomePage.Proxy {

	public class OverdueAccountsPayableServiceProxy : Carpa.Net.PageServiceProxy {

		public OverdueAccountsPayableServiceProxy() : base("CarpaServer/CarpaServer.PersonalHomePage.OverdueAccountsPayableService.ajax") {}

		public void overdueArDataSource(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			this.Invoke<System.Collections.IList>("overdueArDataSource", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }), onSuccess);
		}

		/// <summary>
		/// Same request as the handler overload above, but returns the IList from Invoke instead of
		/// taking a callback.
		/// </summary>
		public System.Collections.IList overdueArDataSource(Carpa.Collections.IHashObject param) {
			return this.Invoke<System.Collections.IList>("overdueArDataSource", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
		}

		/// <summary>
		/// The only difference from the ar pair above is the operation name "overdueApDataSource",
		/// and the key is still "param".
		/// </summary>
		public void overdueApDataSource(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			this.Invoke<System.Collections.IList>("overdueApDataSource", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }), onSuccess);
		}

		public System.Collections.IList overdueApDataSource(Carpa.Collections.IHashObject param) {
			return this.Invoke<System.Collections.IList>("overdueApDataSource", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
		}
	}
}
