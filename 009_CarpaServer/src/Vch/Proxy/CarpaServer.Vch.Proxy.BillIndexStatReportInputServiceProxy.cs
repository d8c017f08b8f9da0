/*
 * Binds a PageServiceProxy to the BillIndexStatReportInputService ajax path and adds no operations
 * of its own.
 */
using Carpa.Net;
using Carpa.Collections;
using System.Data.Common;
using Carpa;

namespace CarpaServer.Vch.Proxy
{
    public class BillIndexStatReportInputServiceProxy : PageServiceProxy
    {
        public BillIndexStatReportInputServiceProxy( ) : base("CarpaServer/CarpaServer.Vch.BillIndexStatReportInputService.ajax")
        {
        }
    }
}
