using Carpa.Net;

namespace CarpaServer.Finance.Proxy
{
    /// <summary>
    /// The page service of the client's FrmUpdateInit page.
    /// </summary>
    public class FrmUpdateInitServiceProxy : PageServiceProxy
    {
        public FrmUpdateInitServiceProxy()
            : base("CarpaServer/CarpaServer.Finance.FrmUpdateInitService.ajax")
        {
        }
    }
}
