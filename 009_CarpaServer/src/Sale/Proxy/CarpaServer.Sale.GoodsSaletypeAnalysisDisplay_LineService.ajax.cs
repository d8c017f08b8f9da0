/*
 * Points a page service proxy at the GoodsSaletypeAnalysisDisplay_LineService path; it adds no
 * remote methods.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Sale.Proxy
{
	public class GoodsSaletypeAnalysisDisplay_LineServiceProxy : PageServiceProxy
	{
		public GoodsSaletypeAnalysisDisplay_LineServiceProxy()  : base("CarpaServer/CarpaServer.Sale.GoodsSaletypeAnalysisDisplay_LineService.ajax")
		{
		}

	}
}
