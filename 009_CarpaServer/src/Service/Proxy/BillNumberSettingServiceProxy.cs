/*
 * Proxies one service with GetPreviewString and Save; Save comes in a callback form and in a form
 * that returns the int directly.
 */
using System;
using Carpa.Net;
using Carpa.Collections;


namespace CarpaServer.Service.Proxy
{
	public class BillNumberSettingServiceProxy: Carpa.Net.PageServiceProxy
	{
		public BillNumberSettingServiceProxy():base("CarpaServer/CarpaServer.Service.BillNumberSettingService.ajax"){}
		/// <summary>
		/// Sends billtype as an int beside data, each under its own key, and the preview text
		/// reaches onSuccess as a string.
		/// </summary>
		public void GetPreviewString(int billtype,IHashObject data,WebServiceSucceedEventHandler<string> onSuccess)
		{
			this.Invoke<string>("GetPreviewString",new HashObject(new String []{"billtype","data"},new Object []{billtype,data}),onSuccess,null);
			
		}

		public void Save(IHashObject data,WebServiceSucceedEventHandler<int> onSuccess)
		{
			this.Invoke<int>("Save",new HashObject(new String []{"data"},new Object []{data}),onSuccess,null);
			
		}
		public int Save(IHashObject data)
		{
			return this.Invoke<int>("Save",new HashObject(new String []{"data"},new Object []{data}));
			
		}
	}
}
