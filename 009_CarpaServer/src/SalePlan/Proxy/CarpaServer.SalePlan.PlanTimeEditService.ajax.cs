/*
 * Offers four callback-only calls to the service at the constructor's path. One fetches an IList
 * by ID. Two send a data table and report a bool, and saleplanifused sends two strings and reports
 * a bool. Each call sends its arguments as a HashObject keyed by the parameter names and passes no
 * failure handler.
 */
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.SalePlan.Proxy
{
	public class PlanTimeEditServiceProxy : PageServiceProxy
	{
		public PlanTimeEditServiceProxy()
			: base("CarpaServer/CarpaServer.SalePlan.PlanTimeEditService.ajax")
		{
		}

		public void gettimeplan(string ID, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			base.Invoke<IList>("gettimeplan", new HashObject(new string[] { "ID" }, new object[] { ID }), onSuccess, (WebServiceFailedEventHandler)null);
		}

		public void doSaveData(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke<bool>("doSaveData", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, (WebServiceFailedEventHandler)null);
		}

		public void ModifyPlan(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke<bool>("ModifyPlan", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, (WebServiceFailedEventHandler)null);
		}

		public void saleplanifused(string id, string fullname, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// Two keys pair by position: "id" with id and "fullname" with fullname.
			base.Invoke<bool>("saleplanifused", new HashObject(new string[] { "id", "fullname" }, new object[] { id, fullname }), onSuccess, (WebServiceFailedEventHandler)null);
		}
	}
}
