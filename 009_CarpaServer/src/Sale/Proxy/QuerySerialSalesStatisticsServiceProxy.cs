/*
 * Binds a PageServiceProxy to the QuerySerialSalesStatisticsService path and adds no methods of
 * its own.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Sale.Proxy
{
    public class QuerySerialSalesStatisticsServiceProxy : PageServiceProxy
    {
        public QuerySerialSalesStatisticsServiceProxy():
            base("CarpaServer/CarpaServer.Sale.QuerySerialSalesStatisticsService.ajax")
		{
		}
    }
}
