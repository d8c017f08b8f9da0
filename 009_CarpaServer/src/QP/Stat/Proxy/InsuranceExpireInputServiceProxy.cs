/*
 * Proxy for the InsuranceExpireInputService address, declaring only the constructor that hands
 * this address to PageServiceProxy.
 */
using Carpa.Collections;
using Carpa.Net;
using System.Windows.Controls;

namespace CarpaServer.QP.Stat.Proxy
{
	using Carpa.Net;


	public class InsuranceExpireInputServiceProxy : PageServiceProxy
	{
		public InsuranceExpireInputServiceProxy() : base("CarpaServer/CarpaServer.QP.Stat.InsuranceExpireInputService.ajax")
		{
		}
	}
}
