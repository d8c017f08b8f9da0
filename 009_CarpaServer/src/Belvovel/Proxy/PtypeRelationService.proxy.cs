/*
 * Client proxy for one service path with three callback-only calls. DownLoadGoods and
 * DownLoadAndAddGoods each send a hash object under the key data and report a bool.
 * AutoRelationPtype sends nothing and reports no typed value.
 */
using System;
using System.Windows;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Belvovel.Proxy
{
	public class PtypeRelationServiceProxy : PageServiceProxy
	{
		public PtypeRelationServiceProxy() : base("CarpaServer/CarpaServer.Belvovel.PtypeRelationService.ajax") { }
    
        public void DownLoadGoods(Carpa.Collections.IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke<bool>("DownLoadGoods", new HashObject(new String[]{"data"}, new Object[]{data}), onSuccess, null);
		}
		public void DownLoadAndAddGoods(Carpa.Collections.IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke<bool>("DownLoadAndAddGoods", new HashObject(new String[]{"data"}, new Object[]{data}), onSuccess, null);
		}
		public void AutoRelationPtype(WebServiceSucceedEventHandler onSuccess)
		{
			Invoke("AutoRelationPtype", new HashObject(new String[]{}, new Object[]{}), onSuccess, null);
		}
    }
}
