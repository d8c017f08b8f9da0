/*
 * Points a page service proxy at the AcComparePeriodViewService ajax path and adds no calls of its
 * own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.AC.Proxy
{
    public class AcComparePeriodViewServiceProxy : Carpa.Net.PageServiceProxy
    {
		public AcComparePeriodViewServiceProxy() : base("CarpaServer/CarpaServer.AC.AcComparePeriodViewService.ajax") { }
		
    }
}
