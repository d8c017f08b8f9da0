using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's ImportSnCode page.
    /// </summary>
    public class ImportSnCodeServiceProxy : PageServiceProxy
    {
        public ImportSnCodeServiceProxy()
            : base("CarpaServer/CarpaServer.Other.ImportSnCodeService.ajax")
        {
        }
    }
}
