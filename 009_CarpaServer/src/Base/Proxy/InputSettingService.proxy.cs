/*
 * Client proxy for one service path; Save sends a hash object under the key data and uses the
 * callback type that carries no typed reply.
 */
using System;
using System.Windows;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Base.Proxy
{
	public class InputSettingServiceProxy : PageServiceProxy
	{
		public InputSettingServiceProxy() : base("CarpaServer/CarpaServer.Base.InputSettingService.ajax") { }
    
        public void Save(Carpa.Collections.IHashObject data, WebServiceSucceedEventHandler onSuccess)
		{
			Invoke("Save", new HashObject(new String[]{"data"}, new Object[]{data}), onSuccess, null);
		}
    }
}
