// Written after GetPtype and QueryGridBaseInfo_EntryCode beside it, for the bill grid's callers in
// CarpaClient.vch.GoodsBillBase (.4, .5) that take the reply as (sender, WebServiceEventArgs<T>).
namespace CarpaServer.vch.Proxy {
	public partial class GoodsBillServiceProxy {
		/// <summary>
		/// The same GetPtype request as the callback form; success and failure alike reach
		/// onCompleted (Success with ResultValue, or Error).
		/// </summary>
		public void GetPtype(string ptypeid, System.EventHandler<Carpa.Net.WebServiceEventArgs<Carpa.Collections.IHashObject>> onCompleted) {
			base.Invoke<Carpa.Collections.IHashObject>("GetPtype", new Carpa.Collections.HashObject(new string[] { "ptypeid" }, new object[] { ptypeid }), onCompleted);
		}
		/// <summary>
		/// The same QueryGridBaseInfo_EntryCode request as the callback form; success and failure
		/// alike reach onCompleted.
		/// </summary>
		public void QueryGridBaseInfo_EntryCode(Carpa.Collections.IHashObject Params, System.EventHandler<Carpa.Net.WebServiceEventArgs<System.Collections.IList>> onCompleted) {
			base.Invoke<System.Collections.IList>("QueryGridBaseInfo_EntryCode", new Carpa.Collections.HashObject(new string[] { "Params" }, new object[] { Params }), onCompleted);
		}
	}
}
