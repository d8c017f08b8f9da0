using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's frmMxmSele page.
    /// </summary>
    public class frmMxmSeleServiceProxy : PageServiceProxy
    {
        public frmMxmSeleServiceProxy()
            : base("CarpaServer/CarpaServer.Other.frmMxmSeleService.ajax")
        {
        }
    }
}
