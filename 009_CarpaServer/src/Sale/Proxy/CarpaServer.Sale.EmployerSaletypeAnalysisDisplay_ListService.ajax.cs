/*
 * Points a page service proxy at the EmployerSaletypeAnalysisDisplay_ListService path; it declares
 * no remote methods of its own.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Sale.Proxy
{
	public class EmployerSaletypeAnalysisDisplay_ListServiceProxy : PageServiceProxy
	{
		public EmployerSaletypeAnalysisDisplay_ListServiceProxy()  : base("CarpaServer/CarpaServer.Sale.EmployerSaletypeAnalysisDisplay_ListService.ajax")
		{
		}

	}
}
