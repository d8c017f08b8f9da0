using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's FrmGetWeight page.
    /// </summary>
    public class FrmGetWeightServiceProxy : PageServiceProxy
    {
        public FrmGetWeightServiceProxy()
            : base("CarpaServer/CarpaServer.Other.FrmGetWeightService.ajax")
        {
        }
    }
}
