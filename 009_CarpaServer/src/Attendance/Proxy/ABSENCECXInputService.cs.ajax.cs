/*
 * Proxy with no calls of its own; it only binds PageServiceProxy to the ABSENCECXInputService ajax
 * path.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Attendance.Proxy
{
    public class ABSENCECXInputServiceProxy : PageServiceProxy
    {
        public ABSENCECXInputServiceProxy() : base("CarpaServer/CarpaServer.Attendance.ABSENCECXInputService.ajax")
        {
        }
    }
}
