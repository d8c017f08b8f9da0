/*
 * Proxy bound to the goods dispatch statistics list service path, with no methods.
 */
namespace CarpaServer.Stat.Proxy
{
    public class SendGoodsStatListServiceProxy : Carpa.Net.PageServiceProxy
    {
        public SendGoodsStatListServiceProxy() : base("CarpaServer/CarpaServer.Stat.SendGoodsStatListService.ajax") {}
    }
}
