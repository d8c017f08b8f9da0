/*
 * Proxy bound to the combination query type input service path, with no methods.
 */
namespace CarpaServer.Vch.Combination.Proxy
{
    public class CombinationQueryTypeInputServiceProxy : Carpa.Net.PageServiceProxy
    {
        public CombinationQueryTypeInputServiceProxy() : base("CarpaServer/CarpaServer.Vch.Combination.CombinationQueryTypeInputService.ajax") {}
    }
}
