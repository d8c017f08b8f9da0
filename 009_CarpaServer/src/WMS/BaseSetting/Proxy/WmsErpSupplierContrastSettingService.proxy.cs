/*
 * Client proxy for one WMS settings path with the same two calls and argument shapes as the
 * employee counterpart. doDownInfo sends an integer type and reports a list, and doSaveSetting
 * sends a list and reports a bool.
 */
using System;
using System.Windows;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.WMS.BaseSetting.Proxy
{
	public class WmsErpSupplierContrastSettingServiceProxy : PageServiceProxy
	{
		public WmsErpSupplierContrastSettingServiceProxy() : base("CarpaServer/CarpaServer.WMS.BaseSetting.WmsErpSupplierContrastSettingService.ajax") { }
    
        public void doDownInfo(int type, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			Invoke<System.Collections.IList>("doDownInfo", new HashObject(new String[]{"type"}, new Object[]{type}), onSuccess, null);
		}
		public void doSaveSetting(System.Collections.IList list, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke<bool>("doSaveSetting", new HashObject(new String[]{"list"}, new Object[]{list}), onSuccess, null);
		}
    }
}
