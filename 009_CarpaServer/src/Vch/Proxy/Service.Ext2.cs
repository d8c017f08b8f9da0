/*
 * Proxy bound to the allot bill continuous print service endpoint; it declares no calls of its
 * own.
 */
namespace CarpaServer.Vch.Proxy
{
    public class AllotBillContinuousPrintServiceProxy : Carpa.Net.PageServiceProxy
    {
        public AllotBillContinuousPrintServiceProxy() : base("CarpaServer/CarpaServer.Vch.AllotBillContinuousPrintService.ajax")
        {
        }
    }
}
