using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's AutoWaringConifg page.
    /// </summary>
    public class AutoWaringConifgServiceProxy : PageServiceProxy
    {
        public AutoWaringConifgServiceProxy()
            : base("CarpaServer/CarpaServer.Other.AutoWaringConifgService.ajax")
        {
        }
    }
}
