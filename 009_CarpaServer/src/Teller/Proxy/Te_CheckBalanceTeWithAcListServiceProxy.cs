using Carpa.Net;

namespace CarpaServer.Teller.Proxy
{
    /// <summary>
    /// 服务类 CarpaServer.Teller.Te_CheckBalanceTeWithAcListService: the page's service, called by
    /// path only.
    /// </summary>
    public class Te_CheckBalanceTeWithAcListServiceProxy : PageServiceProxy
    {
        public Te_CheckBalanceTeWithAcListServiceProxy() : base("CarpaServer/CarpaServer.Teller.Te_CheckBalanceTeWithAcListService.ajax")
        {
        }
    }
}
