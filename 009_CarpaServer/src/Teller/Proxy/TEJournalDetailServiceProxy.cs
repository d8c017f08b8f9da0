/*
 * Sends two operations that each identify a record by an int id and give an int result to
 * onSuccess.
 */
namespace CarpaServer.Teller.Proxy {

	public class TEJournalDetailServiceProxy : Carpa.Net.PageServiceProxy {

		public TEJournalDetailServiceProxy() : base("CarpaServer/CarpaServer.Teller.TEJournalDetailService.ajax") {}

		public void doCheckSettlement(int id, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
			this.Invoke<int>("doCheckSettlement", new Carpa.Collections.HashObject(new string[] { "id" }, new object[] { id }), onSuccess);
		}

		/// <summary>
		/// Besides id, this sends buid as a second int key, which doCheckSettlement does not send.
		/// </summary>
		public void doDelete(int id, int buid, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
			this.Invoke<int>("doDelete", new Carpa.Collections.HashObject(new string[] { "id", "buid" }, new object[] { id, buid }), onSuccess);
		}
	}
}
