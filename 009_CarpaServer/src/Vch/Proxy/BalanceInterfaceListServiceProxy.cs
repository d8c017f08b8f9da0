/*
 * Client proxy exposing two callback-only remote calls that each send a single id string and
 * request no typed reply.
 */
namespace CarpaServer.Vch.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	
	public partial class BalanceInterfaceListServiceProxy : PageServiceProxy
	{
		public BalanceInterfaceListServiceProxy() : 
				base("CarpaServer/CarpaServer.Vch.BalanceInterfaceListService.ajax")
		{
		}
		
		/// <summary>
		/// Uses the non-generic Invoke and handler, so no result type is requested; the remote name
		/// sent is the string "DeteBalanceInterface" exactly as written.
		/// </summary>
		public void DeteBalanceInterface(string id, WebServiceSucceedEventHandler onSuccess)
		{
			this.Invoke("DeteBalanceInterface", new HashObject(new string[] {
                            "id"}, new object[] {
                            id}), onSuccess, null);
		}
		
		/// <summary>
		/// Same shape as the call above; only the remote name string differs, so that string alone
		/// decides which remote action runs.
		/// </summary>
		public void CreateBalanceInterface(string id, WebServiceSucceedEventHandler onSuccess)
		{
			this.Invoke("CreateBalanceInterface", new HashObject(new string[] {
                            "id"}, new object[] {
                            id}), onSuccess, null);
		}
	}
}
