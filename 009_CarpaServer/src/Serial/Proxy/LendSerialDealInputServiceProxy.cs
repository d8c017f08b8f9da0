/*
 * Binds a PageServiceProxy to the LendSerialDealInputService ajax endpoint; the constructor is its
 * only member.
 */
using System.Windows;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Serial.Proxy
{
	public class LendSerialDealInputServiceProxy : Carpa.Net.PageServiceProxy
	{
		public LendSerialDealInputServiceProxy() : base("CarpaServer/CarpaServer.Serial.LendSerialDealInputService.ajax"){}
	}
}
