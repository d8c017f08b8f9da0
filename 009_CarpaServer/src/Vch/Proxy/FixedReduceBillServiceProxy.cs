/*
 * Client proxy derived from MoneyBillServiceProxy that only supplies the FixedReduceBillService
 * ajax path.
 */
namespace CarpaServer.Vch.Proxy{
    using Carpa.Collections;
    using Carpa.Net;

    public class FixedReduceBillServiceProxy : MoneyBillServiceProxy
    {

        public FixedReduceBillServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.FixedReduceBillService.ajax")
        {
        }
    }
}
