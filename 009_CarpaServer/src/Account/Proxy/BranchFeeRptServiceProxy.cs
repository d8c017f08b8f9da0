/*
 * Wraps the server's GetSonBranchId call in two forms. One hands the string reply to a callback;
 * the other returns it to the caller.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
	public class BranchFeeRptServiceProxy : PageServiceProxy
	{
		public BranchFeeRptServiceProxy() : base("CarpaServer/CarpaServer.Account.BranchFeeRptService.ajax"){}
		
		public void GetSonBranchId(string BranchId, WebServiceSucceedEventHandler<string> onSuccess)
		{
			Invoke<string>("GetSonBranchId", new HashObject(new string[]{"BranchId"}, new object[]{BranchId}), onSuccess, null);
		}
		/// <summary>
		/// Builds the same one-entry argument map as the callback form above, so the two forms
		/// differ only in how the reply comes back.
		/// </summary>
		public string GetSonBranchId(string BranchId)
		{
			return Invoke<string>("GetSonBranchId", new HashObject(new string[]{"BranchId"}, new object[]{BranchId}));
		}
	}
}
