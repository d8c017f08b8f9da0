/*
 * Points a page service proxy at the PtypeBuyAnalysisService path; it declares no methods.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.PtypeBuyAnalysis.Proxy
{
	public class PtypeBuyAnalysisServiceProxy : PageServiceProxy
	{
		public PtypeBuyAnalysisServiceProxy()  : base("CarpaServer/CarpaServer.PtypeBuyAnalysis.PtypeBuyAnalysisService.ajax")
		{
		}

	}
}
