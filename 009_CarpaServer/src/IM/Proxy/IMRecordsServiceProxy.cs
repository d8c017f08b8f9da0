/*
 * Proxy bound to one service path that declares no calls of its own.
 */
using Carpa.Collections;


namespace CarpaServer.IM.Proxy
{
    public class IMRecordsServiceProxy : Carpa.Net.PageServiceProxy
    {
        public IMRecordsServiceProxy()
            : base("CarpaServer/CarpaServer.IM.IMRecordsService.ajax")
        {
        }
    }
}
