/*
 * Client proxy with two callback-only remote calls, each sending a list under the key "list" to
 * one fixed ajax path.
 */
namespace CarpaServer.Vch.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	using System.Collections;
	
	public partial class FixedAssetsChangedHistoryListServiceProxy : PageServiceProxy
	{
		public FixedAssetsChangedHistoryListServiceProxy() : 
				base("CarpaServer/CarpaServer.Vch.FixedAssetsChangedHistoryListService.ajax")
		{
		}
		
		/// <summary>
		/// The reply is typed as IList, while doDeletedBill below types its reply as IHashObject
		/// for the same kind of input.
		/// </summary>
		public void doVoucher(System.Collections.IList list, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			this.Invoke<System.Collections.IList>("doVoucher", new HashObject(new string[] {
                            "list"}, new object[] {
                            list}), onSuccess, null);
		}
		
		/// <summary>
		/// Same key and argument type as doVoucher; only the remote name and the requested reply
		/// type differ.
		/// </summary>
		public void doDeletedBill(System.Collections.IList list, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			this.Invoke<IHashObject>("doDeletedBill", new HashObject(new string[] {
                            "list"}, new object[] {
                            list}), onSuccess, null);
		}
	}
}
