/*
 * Extends GoodsBillServiceProxy for the Vch WtGatherBillService path. It adds a callback-only
 * LoadOldSendBill and the no-argument IfValidateAccount pair also found on the other bill proxies
 * here.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Vch.Proxy
{
	public class WtGatherBillServiceProxy : GoodsBillServiceProxy
	{
		public WtGatherBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.WtGatherBillService.ajax")
		{
		}
		public void LoadOldSendBill(string oldBillnumberid, int billType, string ktypeid, string ids, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			// billType is sent as an int and ids as a single string, and the four keys follow the
			// parameter order.
			base.Invoke<IHashObject>("LoadOldSendBill", new HashObject(new string[]
			{
				"oldBillnumberid",
				"billType",
				"ktypeid",
				"ids"
			}, new object[]
			{
				oldBillnumberid,
				billType,
				ktypeid,
				ids
			}), onSuccess, null);
		}
		public void IfValidateAccount(WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke<bool>("IfValidateAccount", new HashObject(), onSuccess, null);
		}
		public bool IfValidateAccount()
		{
			return base.Invoke<bool>("IfValidateAccount", new HashObject());
		}
	}
}
