/*
 * Client proxy for the DepreciationScheduleOfMonthService endpoint. It verifies and fetches card
 * information for a string of card ids, and looks up a voucher id for a bill number id.
 * VerifyStype and GetVoucherId each come in a callback form and a blocking form, and both forms
 * call the same remote method with the same argument key.
 */
using Carpa.Net;
using Carpa.Collections;
using System.Collections;
namespace CarpaServer.Account.Proxy {
	public class DepreciationScheduleOfMonthServiceProxy : PageServiceProxy {
		public DepreciationScheduleOfMonthServiceProxy() : base("CarpaServer/CarpaServer.Account.DepreciationScheduleOfMonthService.ajax") { }
		public void VerifyStype(string cardids, WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("VerifyStype", new HashObject(new string[] {"cardids"}, cardids), onSuccess);
		}
		/// <summary>
		/// Blocking form: returns the bool directly rather than through onSuccess.
		/// </summary>
		public bool VerifyStype(string cardids) {
			return this.Invoke<bool>("VerifyStype", new HashObject(new string[] {"cardids"}, cardids));
		}
		public void GetCardInfo(string cardids, WebServiceSucceedEventHandler<IList> onSuccess) {
			this.Invoke<IList >("GetCardInfo", new HashObject(new string[] {"cardids"}, cardids), onSuccess);
		}
		public void GetVoucherId(string billnumerid, WebServiceSucceedEventHandler<string> onSuccess) {
			this.Invoke<string>("GetVoucherId", new HashObject(new string[] {"billnumerid"}, billnumerid), onSuccess);
		}
		public string GetVoucherId(string billnumerid) {
			return this.Invoke<string>("GetVoucherId", new HashObject(new string[] {"billnumerid"}, billnumerid));
		}
	}
}
