/*
 * Extends GoodsBillServiceProxy for the Vch PriceProtectBillService path and adds four operations.
 * GetPriceProtectPrice, BtypePriceProtectTotal and GetSerial each send one IHashObject under key
 * "param" and produce an IHashObject, while IfValidateAccount takes no arguments. Only
 * BtypePriceProtectTotal and IfValidateAccount also have a direct-return overload.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Vch.Proxy
{
	public class PriceProtectBillServiceProxy : GoodsBillServiceProxy
	{
		public PriceProtectBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.PriceProtectBillService.ajax")
		{
		}
		public void GetPriceProtectPrice(IHashObject param, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			base.Invoke<IHashObject>("GetPriceProtectPrice", new HashObject(new string[]
			{
				"param"
			}, new object[]
			{
				param
			}), onSuccess, null);
		}
		public void BtypePriceProtectTotal(IHashObject param, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			base.Invoke<IHashObject>("BtypePriceProtectTotal", new HashObject(new string[]
			{
				"param"
			}, new object[]
			{
				param
			}), onSuccess, null);
		}
		/// <summary>
		/// Returns the total from Invoke directly. The request is identical to that of the callback
		/// overload.
		/// </summary>
		public IHashObject BtypePriceProtectTotal(IHashObject param)
		{
			return base.Invoke<IHashObject>("BtypePriceProtectTotal", new HashObject(new string[]
			{
				"param"
			}, new object[]
			{
				param
			}));
		}
		public void GetSerial(IHashObject param, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			base.Invoke<IHashObject>("GetSerial", new HashObject(new string[]
			{
				"param"
			}, new object[]
			{
				param
			}), onSuccess, null);
		}
		public void IfValidateAccount(WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// Passes a HashObject built with no keys or values, because the operation takes no
			// parameters.
			base.Invoke<bool>("IfValidateAccount", new HashObject(), onSuccess, null);
		}
		public bool IfValidateAccount()
		{
			return base.Invoke<bool>("IfValidateAccount", new HashObject());
		}
	}
}
