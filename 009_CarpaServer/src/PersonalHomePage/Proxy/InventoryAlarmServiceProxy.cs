/*
 * Client proxy for the PersonalHomePage InventoryAlarmService ajax path, exposing three
 * list-returning calls. The down and up alarm queries each take a ktypeid and come in callback and
 * returning forms that build identical requests; GetStrStockList takes no arguments and has only a
 * callback form.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using System.Collections;

namespace CarpaServer.PersonalHomePage.Proxy
{
	public class InventoryAlarmServiceProxy : Carpa.Net.PageServiceProxy
	{
		public InventoryAlarmServiceProxy() : base("CarpaServer/CarpaServer.PersonalHomePage.InventoryAlarmService.ajax")
		{
		}

		/// <summary>
		/// Sends an empty argument table; the list result is delivered only through onSuccess.
		/// </summary>
		public void GetStrStockList(WebServiceSucceedEventHandler<IList> onSuccess)
		{
			Invoke<IList>("GetStrStockList", new HashObject(), onSuccess);
		}

		/// <summary>
		/// Wraps ktypeid under the key "ktypeid" and passes the returned list to onSuccess.
		/// </summary>
		public void AlarmDownDataSource(string ktypeid, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			Invoke<IList>("AlarmDownDataSource", new HashObject(new string[]{"ktypeid"}, new object[]{ktypeid}), onSuccess);
		}

		/// <summary>
		/// Returning twin of the callback overload above; the request is identical.
		/// </summary>
		public IList AlarmDownDataSource(string ktypeid)
		{
			return Invoke<IList>("AlarmDownDataSource", new HashObject(new string[]{"ktypeid"}, new object[]{ktypeid}));
		}

		/// <summary>
		/// Same request shape as AlarmDownDataSource, but names the remote method
		/// AlarmUpDataSource.
		/// </summary>
		public void AlarmUpDataSource(string ktypeid, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			Invoke<IList>("AlarmUpDataSource", new HashObject(new string[]{"ktypeid"}, new object[]{ktypeid}), onSuccess);
		}

		/// <summary>
		/// Returning twin of the callback overload above, giving the list back to the caller.
		/// </summary>
		public IList AlarmUpDataSource(string ktypeid)
		{
			return Invoke<IList>("AlarmUpDataSource", new HashObject(new string[]{"ktypeid"}, new object[]{ktypeid}));
		}
	}
}
