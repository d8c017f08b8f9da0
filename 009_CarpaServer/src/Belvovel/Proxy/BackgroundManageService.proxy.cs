/*
 * Client proxy for one service path offering GetManagerURL in two forms: the first passes the
 * string reply to a callback, the second returns it. Neither sends arguments, so both build empty
 * hashes.
 */
using System;
using System.Windows;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Belvovel.Proxy
{
	public class BackgroundManageServiceProxy : PageServiceProxy
	{
		public BackgroundManageServiceProxy() : base("CarpaServer/CarpaServer.Belvovel.BackgroundManageService.ajax") { }
    
        public void GetManagerURL(WebServiceSucceedEventHandler<string> onSuccess)
		{
			Invoke<string>("GetManagerURL", new HashObject(new String[]{}, new Object[]{}), onSuccess, null);
		}
		public string GetManagerURL()
		{
			return Invoke<string>("GetManagerURL", new HashObject(new String[]{}, new Object[]{}));
		}
    }
}
