using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's FrmDlgPageNum page.
    /// </summary>
    public class FrmDlgPageNumServiceProxy : PageServiceProxy
    {
        public FrmDlgPageNumServiceProxy()
            : base("CarpaServer/CarpaServer.Other.FrmDlgPageNumService.ajax")
        {
        }
    }
}
