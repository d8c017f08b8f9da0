/*
 * Client proxy bound to one service path whose only call, DelStandard, sends a code under the key
 * code and passes the integer reply to a callback.
 */
using System;
using System.Windows;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Advantage.Proxy
{
	public class AdvantageSetServiceProxy : PageServiceProxy
	{
		public AdvantageSetServiceProxy() : base("CarpaServer/CarpaServer.Advantage.AdvantageSetService.ajax") { }
    
        public void DelStandard(string code, WebServiceSucceedEventHandler<int> onSuccess)
		{
			Invoke<int>("DelStandard", new HashObject(new String[]{"code"}, new Object[]{code}), onSuccess, null);
		}
    }
}
