/*
 * Adds two callback calls to a page service proxy. Each sends a single typesid string and reports
 * a bool result through onSuccess.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.WdShop.Proxy
{
	public class AccountInfoSyncServiceProxy : PageServiceProxy
	{
		public AccountInfoSyncServiceProxy():base("CarpaServer/CarpaServer.WdShop.AccountInfoSyncService.ajax")
		{}
		/// <summary>
		/// typesid is sent under the key "typesid", and the bool result is passed to onSuccess.
		/// </summary>
		public void DoSyncService(string typesid, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			string[] paramKeys=new string[]{"typesid"};
			object[] paramValues=new object[]{typesid};
			base.Invoke<bool>("DoSyncService",new HashObject(paramKeys,paramValues),onSuccess,null);
		}
		/// <summary>
		/// Builds the same one-key payload as DoSyncService but targets the remote DoDeleteService.
		/// </summary>
		public void DoDeleteService(string typesid, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			string[] paramKeys=new string[]{"typesid"};
			object[] paramValues=new object[]{typesid};
			base.Invoke<bool>("DoDeleteService",new HashObject(paramKeys,paramValues),onSuccess,null);
		}
	}
}
