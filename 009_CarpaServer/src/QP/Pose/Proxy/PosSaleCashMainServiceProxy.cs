/*
 * Proxy bound to the POS cash sale main service path, with no methods.
 */
namespace CarpaServer.QP.Pose.Proxy
{
    public class PosSaleCashMainServiceProxy : Carpa.Net.PageServiceProxy
    {
        public PosSaleCashMainServiceProxy() : base("CarpaServer/CarpaServer.QP.Pose.PosSaleCashMainService.ajax") {}
    }
}
