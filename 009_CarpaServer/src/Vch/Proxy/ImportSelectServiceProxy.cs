/*
 * Sets the base page proxy's .ajax address, which spells vch in lower case like the namespace; no
 * methods.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.vch.Proxy
{
    public class ImportSelectServiceProxy : PageServiceProxy
    {
        public ImportSelectServiceProxy()
            : base("CarpaServer/CarpaServer.vch.ImportSelectService.ajax")
        {
        }
    }
}
