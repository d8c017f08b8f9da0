/*
 * Binds a page proxy to the CargoSpaceLineService path, and its constructor body is empty.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Base.Proxy
{
    public class CargoSpaceLineServiceProxy : PageServiceProxy
    {
        public CargoSpaceLineServiceProxy() : base("CarpaServer/CarpaServer.QP.Base.CargoSpaceLineService.ajax")
        {
            
        }
    }
}
