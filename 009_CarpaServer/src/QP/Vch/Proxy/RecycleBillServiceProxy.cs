using System.Windows;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.QP.Vch.Proxy
{
	/// <summary>
	/// Passes the RecycleBillService ajax path to GoodsBillServiceProxy, which supplies all of this
	/// proxy's calls.
	/// </summary>
	public class RecycleBillServiceProxy : CarpaServer.Vch.Proxy.GoodsBillServiceProxy
	{
		public RecycleBillServiceProxy() : base("CarpaServer/CarpaServer.QP.Vch.RecycleBillService.ajax"){}
	}
}
