/*
 * Declares a page service proxy whose only content is the ajax path given to the base.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Common.Proxy
{
	public class SortSelectorForReportServiceProxy : PageServiceProxy
	{
		public SortSelectorForReportServiceProxy():base("CarpaServer/CarpaServer.Common.SortSelectorForReportService.ajax")
		{}
	}
}
