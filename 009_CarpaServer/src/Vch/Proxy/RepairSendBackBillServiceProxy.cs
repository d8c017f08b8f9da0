/*
 * Extends GoodsBillServiceProxy for the Vch RepairSendBackBillService path and adds
 * IfValidateAccount in callback and direct-return overloads, both sending a HashObject built with
 * no keys or values.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Vch.Proxy
{
	public class RepairSendBackBillServiceProxy : GoodsBillServiceProxy
	{
		public RepairSendBackBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.RepairSendBackBillService.ajax")
		{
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
