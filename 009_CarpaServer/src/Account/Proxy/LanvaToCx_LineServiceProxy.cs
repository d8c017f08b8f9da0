/*
 * Binds the LanvaToCx_Line service path without adding any operations.
 */
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
    public class LanvaToCx_LineServiceProxy : PageServiceProxy
    {
        public LanvaToCx_LineServiceProxy()
        :base ("CarpaServer/CarpaServer.Account.LanvaToCx_LineService.ajax") 
        {
        }
    }
}
