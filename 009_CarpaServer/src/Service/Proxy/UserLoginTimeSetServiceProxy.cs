/*
 * Client proxy for UserLoginTimeSetService. Save uses the non-generic Invoke and handler, so
 * onSuccess receives no typed result, unlike the bool-returning Save in VisitServiceProxy.
 */
using System.Windows;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Service.Proxy
{
	public class UserLoginTimeSetServiceProxy : Carpa.Net.PageServiceProxy
	{
		public UserLoginTimeSetServiceProxy() : base("CarpaServer/CarpaServer.Service.UserLoginTimeSetService.ajax"){}
		public void Save(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
		{
			base.Invoke("Save", new Carpa.Collections.HashObject(new string[]{"data"}, new object[]{data}), onSuccess, null);
		}
	}
}
