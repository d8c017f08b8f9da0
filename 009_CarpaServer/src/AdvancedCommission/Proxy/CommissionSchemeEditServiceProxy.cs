/*
 * Client-side proxy for a server page service: each method wraps its arguments in a HashObject
 * keyed by parameter name and calls the same-named remote method through the base Invoke. All but
 * one overload are asynchronous and deliver the typed result to the onSuccess callback.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.AdvancedCommission.Proxy
{
	public class CommissionSchemeEditServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// The address given to the base constructor selects the server service that every call
		/// below is sent to.
		/// </summary>
		public CommissionSchemeEditServiceProxy() : base("CarpaServer/CarpaServer.AdvancedCommission.CommissionSchemeEditService.ajax") {}
		#region SaveCommissionSchemeData
		public void SaveCommissionSchemeData(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// The single argument travels in the HashObject under the key "data", matching this
			// method's parameter name.
			base.Invoke<bool>("SaveCommissionSchemeData", new Carpa.Collections.HashObject(new string[] {"data",}, new object[] {data,}), onSuccess, null);
		}
		#endregion


		#region ExistsSchemeName
		public void ExistsSchemeName(IHashObject obj, WebServiceSucceedEventHandler<string> onSuccess)
		{
			base.Invoke<string>("ExistsSchemeName", new Carpa.Collections.HashObject(new string[] {"obj",}, new object[] {obj,}), onSuccess, null);
		}
		#endregion

		#region ExistsStype
		public void ExistsStype(String stypeid, WebServiceSucceedEventHandler<bool> onSuccess)
		{
		    base.Invoke<bool>("ExistsStype", new Carpa.Collections.HashObject(new string[] { "stypeid", }, new object[] { stypeid, }), onSuccess, null);
		}
		#endregion

		#region CheckCommissionScheme
		public void CheckCommissionScheme(IHashObject obj, WebServiceSucceedEventHandler<string> onSuccess)
		{
			base.Invoke<string>("CheckCommissionScheme", new Carpa.Collections.HashObject(new string[] {"obj",}, new object[] {obj,}), onSuccess, null);
		}
		/// <summary>
		/// Unlike the overload above, this one returns the server's string directly instead of
		/// through a callback.
		/// </summary>
		public string CheckCommissionScheme(IHashObject obj)
		{
			return base.Invoke<string>("CheckCommissionScheme", new Carpa.Collections.HashObject(new string[] {"obj",}, new object[] {obj,}));
		}
		#endregion


	}
}
