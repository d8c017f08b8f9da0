using System.Windows;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.QP.Stat.Proxy
{
	/// <summary>
	/// Binds a PageServiceProxy to the StockPtypeAnsiInputService ajax endpoint and declares no
	/// other members.
	/// </summary>
	public class StockPtypeAnsiInputServiceProxy : Carpa.Net.PageServiceProxy
	{
		public StockPtypeAnsiInputServiceProxy() : base("CarpaServer/CarpaServer.QP.Stat.StockPtypeAnsiInputService.ajax"){}
	}
}
