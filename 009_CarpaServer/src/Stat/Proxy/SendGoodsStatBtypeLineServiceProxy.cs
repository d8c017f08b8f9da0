using Carpa.Net;

namespace CarpaServer.Stat.Proxy
{
    /// <summary>
    /// The page service of the client's SendGoodsStatBtypeLine page.
    /// </summary>
    public class SendGoodsStatBtypeLineServiceProxy : PageServiceProxy
    {
        public SendGoodsStatBtypeLineServiceProxy()
            : base("CarpaServer/CarpaServer.Stat.SendGoodsStatBtypeLineService.ajax")
        {
        }
    }
}
