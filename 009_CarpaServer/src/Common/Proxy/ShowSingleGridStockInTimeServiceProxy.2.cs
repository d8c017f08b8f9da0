/*
 * Binds a page proxy to the ShowSingleGridStockInTimeService path and declares no methods of its
 * own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy 
{
    public class ShowSingleGridStockInTimeServiceProxy : PageServiceProxy 
    {

        public ShowSingleGridStockInTimeServiceProxy() :
            base("CarpaServer/CarpaServer.Common.ShowSingleGridStockInTimeService.ajax") 
        {
        }
    }
}
