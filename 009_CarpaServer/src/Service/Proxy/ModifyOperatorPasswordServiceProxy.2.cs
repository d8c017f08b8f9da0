/*
 * Client proxy for the ModifyOperatorPasswordService endpoint: ModifyPassword forwards a hash
 * object filled by the caller under key "data" and delivers the bool result through onSuccess.
 */
using System.Windows;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Service.Proxy
{
	public class ModifyOperatorPasswordServiceProxy : Carpa.Net.PageServiceProxy
	{
		public ModifyOperatorPasswordServiceProxy() : base("CarpaServer/CarpaServer.Service.ModifyOperatorPasswordService.ajax"){}
		public void ModifyPassword(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke<bool>("ModifyPassword", new Carpa.Collections.HashObject(new string[]{"data"}, new object[]{data}), onSuccess, null);
		}
	}
}
