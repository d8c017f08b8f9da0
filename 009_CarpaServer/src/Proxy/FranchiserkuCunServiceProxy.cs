using Carpa.Net;

namespace CarpaServer.Proxy
{
    /// <summary>
    /// The page service of the client's FranchiserkuCun page.
    /// </summary>
    public class FranchiserkuCunServiceProxy : PageServiceProxy
    {
        public FranchiserkuCunServiceProxy()
            : base("CarpaServer/CarpaServer.FranchiserkuCunService.ajax")
        {
        }
    }
}
