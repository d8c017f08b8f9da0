/*
 * Client proxy for the RepairModeListService endpoint. DelData sends a hash object under key
 * "data" and delivers an int through a callback. IfHave comes in two forms: one takes a callback,
 * and one returns its bool directly.
 */
using System.Windows;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.QP.Base.Proxy
{
	public class RepairModeListServiceProxy : Carpa.Net.PageServiceProxy
	{
		public RepairModeListServiceProxy() : base("CarpaServer/CarpaServer.QP.Base.RepairModeListService.ajax"){}
		public void DelData(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
		{
			base.Invoke<int>("DelData", new Carpa.Collections.HashObject(new string[]{"data"}, new object[]{data}), onSuccess, null);
		}
		public void IfHave(string typeid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke<bool>("IfHave", new Carpa.Collections.HashObject(new string[]{"typeid"}, new object[]{typeid}), onSuccess, null);
		}
		/// <summary>
		/// Calls the same remote IfHave with the same "typeid" key as the callback overload, but
		/// the bool comes back as the return value of Invoke.
		/// </summary>
		public bool IfHave(string typeid)
		{
			return base.Invoke<bool>("IfHave", new Carpa.Collections.HashObject(new string[]{"typeid"}, new object[]{typeid}));
		}
	}
}
