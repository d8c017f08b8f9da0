/*
 * Client proxy for the VipJfglListService ajax path, offering two callback-only calls: one fetches
 * selection info for query parameters, the other clears points on a card.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Nvip.Proxy
{
	public class VipJfglListServiceProxy : Carpa.Net.PageServiceProxy
	{
		public VipJfglListServiceProxy() : base("CarpaServer/CarpaServer.Nvip.VipJfglListService.ajax")
		{
		}

		/// <summary>
		/// Forwards queryParams whole under the key "queryParams" and passes the returned hash
		/// object to onSuccess.
		/// </summary>
		public void GetSelectionInfo(IHashObject queryParams, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			Invoke<IHashObject>("GetSelectionInfo", new HashObject(new string[]{"queryParams"}, new object[]{queryParams}), onSuccess);
		}

		/// <summary>
		/// Sends the card number, checker and a decimal money amount under keys matching their
		/// names; the bool outcome goes to onSuccess.
		/// </summary>
		public void ClearPoint(string vipCardNo, string checker, decimal money, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke<bool>("ClearPoint", new HashObject(new string[]{"vipCardNo", "checker", "money"}, new object[]{vipCardNo, checker, money}), onSuccess);
		}
	}
}
