/*
 * Client proxy for one service path; its lowercase save call sends a hash object under the key
 * data and passes the string reply to a callback.
 */
using System;
using System.Windows;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
	public class BalanceCofigServiceProxy : PageServiceProxy
	{
		public BalanceCofigServiceProxy() : base("CarpaServer/CarpaServer.Vch.BalanceCofigService.ajax") { }
    
        public void save(Carpa.Collections.IHashObject data, WebServiceSucceedEventHandler<string> onSuccess)
		{
			Invoke<string>("save", new HashObject(new String[]{"data"}, new Object[]{data}), onSuccess, null);
		}
    }
}
