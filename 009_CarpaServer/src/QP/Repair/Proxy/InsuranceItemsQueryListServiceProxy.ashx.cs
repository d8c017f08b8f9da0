/*
 * Defines no calls and only passes the InsuranceItemsQueryList service path to the base proxy.
 */
using Carpa.Net;

namespace CarpaServer.QP.Repair.Proxy
{
    public class InsuranceItemsQueryListServiceProxy : PageServiceProxy
    {
        public InsuranceItemsQueryListServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Repair.InsuranceItemsQueryListService.ajax")
        {
        }
    }
}
