/*
 * Client proxy with no methods of its own, bound to the DoProduceModelSelBillService .ajax path
 * through its base.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
    public class DoProduceModelSelBillServiceProxy : PageServiceProxy
    {
        public DoProduceModelSelBillServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.DoProduceModelSelBillService.ajax")
        {
        }
    }
}
