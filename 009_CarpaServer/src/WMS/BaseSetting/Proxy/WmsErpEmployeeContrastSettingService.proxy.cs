/*
 * Client proxy for one WMS settings path with three callback-only calls. doDownInfo and
 * doQueryLocaltionEmployeeInfo each send an integer type and report a list. doSaveSetting sends a
 * list back and reports a bool.
 */
using System;
using System.Windows;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.WMS.BaseSetting.Proxy
{
	public class WmsErpEmployeeContrastSettingServiceProxy : PageServiceProxy
	{
		public WmsErpEmployeeContrastSettingServiceProxy() : base("CarpaServer/CarpaServer.WMS.BaseSetting.WmsErpEmployeeContrastSettingService.ajax") { }
    
        /// <summary>
        /// The int type is boxed into the object array before the call is made.
        /// </summary>
        public void doDownInfo(int type, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			Invoke<System.Collections.IList>("doDownInfo", new HashObject(new String[]{"type"}, new Object[]{type}), onSuccess, null);
		}
		/// <summary>
		/// Sends the whole list in one call under the key list.
		/// </summary>
		public void doSaveSetting(System.Collections.IList list, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke<bool>("doSaveSetting", new HashObject(new String[]{"list"}, new Object[]{list}), onSuccess, null);
		}
		public void doQueryLocaltionEmployeeInfo(int type, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			Invoke<System.Collections.IList>("doQueryLocaltionEmployeeInfo", new HashObject(new String[]{"type"}, new Object[]{type}), onSuccess, null);
		}
    }
}
