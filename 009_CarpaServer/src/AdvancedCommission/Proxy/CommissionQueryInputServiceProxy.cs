/*
 * Proxy bound to the CommissionQueryInputService path, with no calls beyond those of the base
 * class.
 */
namespace CarpaServer.AdvancedCommission.Proxy
{
    public class CommissionQueryInputServiceProxy : Carpa.Net.PageServiceProxy
    {
        public CommissionQueryInputServiceProxy() : base("CarpaServer/CarpaServer.AdvancedCommission.CommissionQueryInputService.ajax")
        {
        }
    }
}
