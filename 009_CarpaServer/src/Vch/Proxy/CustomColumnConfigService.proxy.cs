/*
 * Client proxy for one service path; saveConfig sends a non-generic list under the key data and
 * passes the bool reply to a callback.
 */
using System;
using System.Windows;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
	public class CustomColumnConfigServiceProxy : PageServiceProxy
	{
		public CustomColumnConfigServiceProxy() : base("CarpaServer/CarpaServer.Vch.CustomColumnConfigService.ajax") { }
    
        public void saveConfig(System.Collections.IList data, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke<bool>("saveConfig", new HashObject(new String[]{"data"}, new Object[]{data}), onSuccess, null);
		}
    }
}
