/*
 * Client proxy for the SaleManSelectorColumnService ajax path, built on QP_Selector_ServiceProxy
 * rather than directly on PageServiceProxy, adding a Query call in callback and returning forms.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Base.Proxy
{
	public class SaleManSelectorColumnServiceProxy : QP_Selector_ServiceProxy
	{
		public SaleManSelectorColumnServiceProxy() : base("CarpaServer/CarpaServer.QP.Base.SaleManSelectorColumnService.ajax")
		{
		}

		/// <summary>
		/// Sends info under the key "info" and passes the hash object result to onSuccess.
		/// </summary>
		public void Query(IHashObject info, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			Invoke<IHashObject>("Query", new HashObject(new string[]{"info"}, new object[]{info}), onSuccess);
		}

		/// <summary>
		/// Same "info" request, with the hash object returned to the caller.
		/// </summary>
		public IHashObject Query(IHashObject info)
		{
			return Invoke<IHashObject>("Query", new HashObject(new string[]{"info"}, new object[]{info}));
		}
	}
}
