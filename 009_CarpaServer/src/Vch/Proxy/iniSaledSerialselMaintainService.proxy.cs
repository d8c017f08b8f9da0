/*
 * Client proxy for one service path; Save sends a hash object under the key data and passes the
 * integer reply to a callback.
 */
using System;
using System.Windows;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
	public class iniSaledSerialselMaintainServiceProxy : PageServiceProxy
	{
		public iniSaledSerialselMaintainServiceProxy() : base("CarpaServer/CarpaServer.Vch.iniSaledSerialselMaintainService.ajax") { }
    
        public void Save(Carpa.Collections.IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
		{
			Invoke<int>("Save", new HashObject(new String[]{"data"}, new Object[]{data}), onSuccess, null);
		}
    }
}
