/*
 * Client proxy for the ErrEditService endpoint. Its one call, Add, sends a hash object under key
 * "data" and reports a bool through onSuccess.
 */
using System.Windows;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Repair.Proxy
{
	public class ErrEditServiceProxy : Carpa.Net.PageServiceProxy
	{
		public ErrEditServiceProxy() : base("CarpaServer/CarpaServer.Repair.ErrEditService.ajax"){}
		public void Add(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke<bool>("Add", new Carpa.Collections.HashObject(new string[]{"data"}, new object[]{data}), onSuccess, null);
		}
	}
}
