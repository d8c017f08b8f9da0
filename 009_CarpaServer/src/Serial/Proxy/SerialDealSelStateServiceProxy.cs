/*
 * Binds a PageServiceProxy to the SerialDealSelStateService ajax endpoint and declares nothing
 * else.
 */
using System.Windows;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Serial.Proxy
{
	public class SerialDealSelStateServiceProxy : Carpa.Net.PageServiceProxy
	{
		public SerialDealSelStateServiceProxy() : base("CarpaServer/CarpaServer.Serial.SerialDealSelStateService.ajax"){}
	}
}
