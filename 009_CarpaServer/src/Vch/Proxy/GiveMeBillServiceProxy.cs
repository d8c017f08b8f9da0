/*
 * Extends GoodsBillServiceProxy, passing the Vch GiveMeBillService path up through that class's
 * constructor, and adds one callback-only operation, getCostPrice.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Vch.Proxy
{
	public class GiveMeBillServiceProxy : GoodsBillServiceProxy
	{
		public GiveMeBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.GiveMeBillService.ajax")
		{
		}
		public void getCostPrice(string ptypeid, string ktypeid, WebServiceSucceedEventHandler<object> onSuccess)
		{
			// The result type is object, so the callback receives the cost price untyped.
			base.Invoke<object>("getCostPrice", new HashObject(new string[]
			{
				"ptypeid",
				"ktypeid"
			}, new object[]
			{
				ptypeid,
				ktypeid
			}), onSuccess, null);
		}
	}
}
