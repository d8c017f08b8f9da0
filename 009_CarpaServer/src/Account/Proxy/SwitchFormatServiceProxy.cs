/*
 * Binds the switch format service path without adding any operations.
 */
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
    public class SwitchFormatServiceProxy : PageServiceProxy
    {
        public SwitchFormatServiceProxy()
        :base ("CarpaServer/CarpaServer.Account.SwitchFormatService.ajax") 
        {
        }
    }
}
