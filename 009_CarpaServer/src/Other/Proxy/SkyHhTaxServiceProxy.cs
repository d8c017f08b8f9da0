using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's SkyHhTax page.
    /// </summary>
    public class SkyHhTaxServiceProxy : PageServiceProxy
    {
        public SkyHhTaxServiceProxy()
            : base("CarpaServer/CarpaServer.Other.SkyHhTaxService.ajax")
        {
        }
    }
}
