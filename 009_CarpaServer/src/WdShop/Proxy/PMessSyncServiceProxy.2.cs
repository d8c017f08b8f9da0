/*
 * Proxy with two callback operations that each send typesid as their only key and deliver a bool
 * to onSuccess.
 */
using Carpa.Collections;

namespace CarpaServer.WdShop.Proxy
{
	public class PMessSyncServiceProxy : Carpa.Net.PageServiceProxy
	{
		public PMessSyncServiceProxy():base("CarpaServer/CarpaServer.WdShop.PMessSyncService.ajax") {}
		public void DoSyncService(string typesid,Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			
			string methodName = "DoSyncService";
			string[] parameterNames = new string[]{"typesid"};
			object[] parameterValues = new object[]{typesid};
			// The bool result can be read only inside onSuccess, because no blocking form is
			// declared.
			base.Invoke<bool>(methodName,new HashObject(parameterNames,parameterValues) , onSuccess, null);
		}
		public void DoDeleteService(string typesid,Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			
			string methodName = "DoDeleteService";
			string[] parameterNames = new string[]{"typesid"};
			// This has the same key and value layout as DoSyncService, so only the operation name
			// tells the two apart.
			object[] parameterValues = new object[]{typesid};
			base.Invoke<bool>(methodName,new HashObject(parameterNames,parameterValues) , onSuccess, null);
		}
	}
}
