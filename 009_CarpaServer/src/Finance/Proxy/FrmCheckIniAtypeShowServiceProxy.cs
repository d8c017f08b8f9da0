using Carpa.Net;

namespace CarpaServer.Finance.Proxy
{
    /// <summary>
    /// The page service of the client's FrmCheckIniAtypeShow page.
    /// </summary>
    public class FrmCheckIniAtypeShowServiceProxy : PageServiceProxy
    {
        public FrmCheckIniAtypeShowServiceProxy()
            : base("CarpaServer/CarpaServer.Finance.FrmCheckIniAtypeShowService.ajax")
        {
        }
    }
}
