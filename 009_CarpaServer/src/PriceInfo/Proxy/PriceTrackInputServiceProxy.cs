using System.Windows;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.PriceInfo.Proxy
{
	/// <summary>
	/// Binds a PageServiceProxy to the PriceTrackInputService ajax endpoint and declares no calls.
	/// </summary>
	public class PriceTrackInputServiceProxy : Carpa.Net.PageServiceProxy
	{
		public PriceTrackInputServiceProxy() : base("CarpaServer/CarpaServer.PriceInfo.PriceTrackInputService.ajax"){}
	}
}
