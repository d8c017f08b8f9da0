/*
 * Binds a PageServiceProxy to the SerialPanelService ajax path and adds no operations.
 */
using Carpa.Net;
using Carpa.Collections;
using System.Data.Common;
using Carpa;

namespace CarpaServer.Vch.Proxy
{
    public class SerialPanelServiceProxy : PageServiceProxy
    {
        public SerialPanelServiceProxy( ) : base("CarpaServer/CarpaServer.Vch.SerialPanelService.ajax")
        {
        }
    }
}
