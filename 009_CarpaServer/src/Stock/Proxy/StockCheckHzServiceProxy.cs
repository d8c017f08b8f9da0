/*
 * Proxy for the Stock StockCheckHzService page service with two callback-only operations, both
 * yielding an IList. StockSerialCheckHzAutoCaoGao sends the same six leading arguments as
 * StockCheckHzAutoCaoGao, in the same order, then appends isSerialCheck and a hzResult map.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Stock.Proxy
{
	public class StockCheckHzServiceProxy : PageServiceProxy
	{
		public StockCheckHzServiceProxy() : base("CarpaServer/CarpaServer.Stock.StockCheckHzService.ajax")
		{
		}
		public void StockCheckHzAutoCaoGao(string ktypeid, string enddate, string usercode, string fullname, string flag, int ifwx, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			// ifwx travels as a boxed int, while the other five values are strings. The key and
			// value arrays must stay in matching order.
			base.Invoke<IList>("StockCheckHzAutoCaoGao", new HashObject(new string[]
			{
				"ktypeid",
				"enddate",
				"usercode",
				"fullname",
				"flag",
				"ifwx"
			}, new object[]
			{
				ktypeid,
				enddate,
				usercode,
				fullname,
				flag,
				ifwx
			}), onSuccess, null);
		}
		public void StockSerialCheckHzAutoCaoGao(string ktypeid, string enddate, string usercode, string fullname, string flag, int ifwx, int isSerialCheck, IHashObject hzResult, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			// hzResult is placed as an IHashObject value inside the outer HashObject, after the
			// two int flags.
			base.Invoke<IList>("StockSerialCheckHzAutoCaoGao", new HashObject(new string[]
			{
				"ktypeid",
				"enddate",
				"usercode",
				"fullname",
				"flag",
				"ifwx",
				"isSerialCheck",
				"hzResult"
			}, new object[]
			{
				ktypeid,
				enddate,
				usercode,
				fullname,
				flag,
				ifwx,
				isSerialCheck,
				hzResult
			}), onSuccess, null);
		}
	}
}
