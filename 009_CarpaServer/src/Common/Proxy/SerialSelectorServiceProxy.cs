/*
 * Adds no methods; it only fixes the SerialSelectorService endpoint path for PageServiceProxy use.
 */
namespace CarpaServer.Common.Proxy
{
    using Carpa.Net;

    public class SerialSelectorServiceProxy : PageServiceProxy
    {

        public SerialSelectorServiceProxy()
            : base("CarpaServer/CarpaServer.Common.SerialSelectorService.ajax")
        {
        }
    }
}
