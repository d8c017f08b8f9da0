/*
 * Proxy for the Stock StockCheckPlpdService page service. CheckIsServicePType comes as both a
 * callback overload and a direct-return overload, while CheckPlPd is callback-only and yields a
 * string.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Stock.Proxy
{
	public class StockCheckPlpdServiceProxy : PageServiceProxy
	{
		public StockCheckPlpdServiceProxy() : base("CarpaServer/CarpaServer.Stock.StockCheckPlpdService.ajax")
		{
		}
		public void CheckIsServicePType(string ptypeid, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke<bool>("CheckIsServicePType", new HashObject(new string[]
			{
				"ptypeid"
			}, new object[]
			{
				ptypeid
			}), onSuccess, null);
		}
		/// <summary>
		/// Sends the same single "ptypeid" entry as the callback form, but the bool is returned
		/// instead of passed on.
		/// </summary>
		public bool CheckIsServicePType(string ptypeid)
		{
			return base.Invoke<bool>("CheckIsServicePType", new HashObject(new string[]
			{
				"ptypeid"
			}, new object[]
			{
				ptypeid
			}));
		}
		public void CheckPlPd(string ptypeid, string ktypeid, string chkValue, string ifwx, string isincludep, WebServiceSucceedEventHandler<string> onSuccess)
		{
			// All five arguments, ifwx included, are sent as strings, in the same order as their
			// keys.
			base.Invoke<string>("CheckPlPd", new HashObject(new string[]
			{
				"ptypeid",
				"ktypeid",
				"chkValue",
				"ifwx",
				"isincludep"
			}, new object[]
			{
				ptypeid,
				ktypeid,
				chkValue,
				ifwx,
				isincludep
			}), onSuccess, null);
		}
	}
}
