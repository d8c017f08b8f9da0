/*
 * Proxy bound to the ThreePacketsMxQueryLine service path, with no methods.
 */
namespace CarpaServer.QP.Repair.Proxy
{
    public class ThreePacketsMxQueryLineServiceProxy : Carpa.Net.PageServiceProxy
    {
        public ThreePacketsMxQueryLineServiceProxy() : base("CarpaServer/CarpaServer.QP.Repair.ThreePacketsMxQueryLineService.ajax") {}
    }
}
