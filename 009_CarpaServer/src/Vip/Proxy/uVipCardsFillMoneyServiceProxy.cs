/*
 * Calls three methods of the uVipCardsFillMoneyService. VipCardId looks up a string by card
 * number, in callback or returning form. VIPDYCZ and VIPMoneyRule each send a data map and deliver
 * an int or a map, respectively, to a callback.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vip.Proxy
{
	public class uVipCardsFillMoneyServiceProxy : PageServiceProxy
	{
		public uVipCardsFillMoneyServiceProxy() : base("CarpaServer/CarpaServer.Vip.uVipCardsFillMoneyService.ajax"){}
		
		public void VipCardId(string vipCardNo, WebServiceSucceedEventHandler<string> onSuccess)
		{
			Invoke<string>("VipCardId", new HashObject(new string[]{"vipCardNo"}, new object[]{vipCardNo}), onSuccess, null);
		}
		/// <summary>
		/// Returning form of VipCardId, sending the same vipCardNo key as the callback form.
		/// </summary>
		public string VipCardId(string vipCardNo)
		{
			return Invoke<string>("VipCardId", new HashObject(new string[]{"vipCardNo"}, new object[]{vipCardNo}));
		}
		
		public void VIPDYCZ(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
		{
			Invoke<int>("VIPDYCZ", new HashObject(new string[]{"data"}, new object[]{data}), onSuccess, null);
		}
		
		public void VIPMoneyRule(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			Invoke<IHashObject>("VIPMoneyRule", new HashObject(new string[]{"data"}, new object[]{data}), onSuccess, null);
		}
	}
}
