/*
 * Sends bill operations to the server by name through the inherited Invoke, with each method
 * packing its arguments into a HashObject whose key strings are the names sent with the call. Most
 * methods take an onSuccess handler and return nothing. CheckLendBillSerial and ExistsRelation
 * also have overloads that return Invoke's typed result directly.
 */
namespace CarpaServer.LendBorrow.Proxy {

	public class BorrowLendBillDraftServiceProxy : Carpa.Net.PageServiceProxy {

		/// <summary>
		/// Every instance hands this same fixed path to the base class, and no method below
		/// supplies another path.
		/// </summary>
		public BorrowLendBillDraftServiceProxy() : base("CarpaServer/CarpaServer.LendBorrow.BorrowLendBillDraftService.ajax") {}

		public void UpdateBorrowLendBill(string explain, string comment, string billnumberid, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
			// Keys and values are matched by position in the two arrays, so adding a parameter
			// means extending both arrays in the same order. This call uses the untyped Invoke, so
			// no result type is declared for the handler.
			this.Invoke("UpdateBorrowLendBill", new Carpa.Collections.HashObject(new string[] { "explain", "comment", "billnumberid" }, new object[] { explain, comment, billnumberid }), onSuccess);
		}

		/// <summary>
		/// The whole list goes over as one value under billList. The int given to onSuccess comes
		/// back from the call and is not checked here.
		/// </summary>
		public void CopyLendBill(System.Collections.IList billList, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
			this.Invoke<int>("CopyLendBill", new Carpa.Collections.HashObject(new string[] { "billList" }, new object[] { billList }), onSuccess);
		}

		public void CopyToOtherBill(System.Collections.IList billList, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
			this.Invoke<int>("CopyToOtherBill", new Carpa.Collections.HashObject(new string[] { "billList" }, new object[] { billList }), onSuccess);
		}

		public void UpdateLendBillComment(string nbillid, string explain, string comment, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
			this.Invoke<int>("UpdateLendBillComment", new Carpa.Collections.HashObject(new string[] { "nbillid", "explain", "comment" }, new object[] { nbillid, explain, comment }), onSuccess);
		}

		public void CheckLendBillSerial(string nbillid, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
			this.Invoke<int>("CheckLendBillSerial", new Carpa.Collections.HashObject(new string[] { "nbillid" }, new object[] { nbillid }), onSuccess);
		}

		/// <summary>
		/// Sends the same call as the handler overload above, but gives Invoke's int back to the
		/// caller instead of taking onSuccess.
		/// </summary>
		public int CheckLendBillSerial(string nbillid) {
			return this.Invoke<int>("CheckLendBillSerial", new Carpa.Collections.HashObject(new string[] { "nbillid" }, new object[] { nbillid }));
		}

		public void CopyOtherBill(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
			this.Invoke<int>("CopyOtherBill", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
		}

		/// <summary>
		/// Unlike the copy operations, this returns an IHashObject rather than an int.
		/// </summary>
		public void Delete(System.Collections.IList billList, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			this.Invoke<Carpa.Collections.IHashObject>("Delete", new Carpa.Collections.HashObject(new string[] { "billList" }, new object[] { billList }), onSuccess);
		}

		public void ExistsRelation(int billNumberId, int type, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("ExistsRelation", new Carpa.Collections.HashObject(new string[] { "billNumberId", "type" }, new object[] { billNumberId, type }), onSuccess);
		}

		public bool ExistsRelation(int billNumberId, int type) {
			return this.Invoke<bool>("ExistsRelation", new Carpa.Collections.HashObject(new string[] { "billNumberId", "type" }, new object[] { billNumberId, type }));
		}

		/// <summary>
		/// nBillIds is passed as one string, not as an IList like Delete's billList.
		/// </summary>
		public void AuditingBill(string nBillIds, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			this.Invoke<Carpa.Collections.IHashObject>("AuditingBill", new Carpa.Collections.HashObject(new string[] { "nBillIds" }, new object[] { nBillIds }), onSuccess);
		}
	}
}
