using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stock.Proxy
{
    /// <summary>
    /// The page service of the client's OnShelvesCaoGaoInput page.
    /// </summary>
    public class OnShelvesCaoGaoInputServiceProxy : PageServiceProxy
    {
        public OnShelvesCaoGaoInputServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.OnShelvesCaoGaoInputService.ajax")
        {
        }
    }
}
