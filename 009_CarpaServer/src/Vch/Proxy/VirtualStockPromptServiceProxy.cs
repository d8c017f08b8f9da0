/*
 * Client proxy bound to the VirtualStockPromptService ajax path; it declares no operations of its
 * own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
    public class VirtualStockPromptServiceProxy : PageServiceProxy
    {
        public VirtualStockPromptServiceProxy() : base("CarpaServer/CarpaServer.Vch.VirtualStockPromptService.ajax")
        {
        }
    }
}
