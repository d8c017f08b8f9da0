/*
 * Checks whether a product can be selected, reads product information, and saves a bill. The two
 * lookups each have a handler overload and a returning overload that send identical requests. Save
 * has only the handler form and uses the untyped Invoke.
 */
namespace CarpaServer.Sale.Proxy {

	public class CombinationProductSetBillServiceProxy : Carpa.Net.PageServiceProxy {

		public CombinationProductSetBillServiceProxy() : base("CarpaServer/CarpaServer.Sale.CombinationProductSetBillService.ajax") {}

		/// <summary>
		/// ptypeid is sent as a string and billnumberID as an int, and the key keeps the capital
		/// "ID" exactly as written.
		/// </summary>
		public void CanCombinePTypeCanSelected(string ptypeid, int billnumberID, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("CanCombinePTypeCanSelected", new Carpa.Collections.HashObject(new string[] { "ptypeid", "billnumberID" }, new object[] { ptypeid, billnumberID }), onSuccess);
		}

		public bool CanCombinePTypeCanSelected(string ptypeid, int billnumberID) {
			return this.Invoke<bool>("CanCombinePTypeCanSelected", new Carpa.Collections.HashObject(new string[] { "ptypeid", "billnumberID" }, new object[] { ptypeid, billnumberID }));
		}

		public void QueryPtypeInfoes(string ptypeid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			this.Invoke<Carpa.Collections.IHashObject>("QueryPtypeInfoes", new Carpa.Collections.HashObject(new string[] { "ptypeid" }, new object[] { ptypeid }), onSuccess);
		}

		public Carpa.Collections.IHashObject QueryPtypeInfoes(string ptypeid) {
			return this.Invoke<Carpa.Collections.IHashObject>("QueryPtypeInfoes", new Carpa.Collections.HashObject(new string[] { "ptypeid" }, new object[] { ptypeid }));
		}

		/// <summary>
		/// The whole bill goes as a single IHashObject under "billData", and no result type is
		/// declared for the handler.
		/// </summary>
		public void Save(Carpa.Collections.IHashObject billData, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
			this.Invoke("Save", new Carpa.Collections.HashObject(new string[] { "billData" }, new object[] { billData }), onSuccess);
		}
	}
}
