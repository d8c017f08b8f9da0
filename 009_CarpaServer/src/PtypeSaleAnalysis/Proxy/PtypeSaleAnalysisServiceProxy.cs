/*
 * Proxy bound to the PtypeSaleAnalysisService address, with no calls beyond those inherited from
 * PageServiceProxy.
 */
using Carpa.Collections;
using Carpa.Net;
using System.Windows.Controls;

namespace CarpaServer.PtypeSaleAnalysis.Proxy
{
	using Carpa.Net;


	public class PtypeSaleAnalysisServiceProxy : PageServiceProxy
	{
		public PtypeSaleAnalysisServiceProxy() : base("CarpaServer/CarpaServer.PtypeSaleAnalysis.PtypeSaleAnalysisService.ajax")
		{
		}
	}
}
