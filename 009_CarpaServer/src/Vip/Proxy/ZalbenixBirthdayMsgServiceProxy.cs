/*
 * Binds the inherited PageServiceProxy to the address string set in its constructor and declares
 * no calls of its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vip.Proxy
{
    public class ZalbenixBirthdayMsgServiceProxy : PageServiceProxy
    {
        public ZalbenixBirthdayMsgServiceProxy()
            : base("CarpaServer/CarpaServer.Vip.ZalbenixBirthdayMsgService.ajax")
        {
        }
    }
}
