/*
 * Supplies the base page service proxy with one fixed ajax service path through its constructor.
 */
using Carpa.Net;
namespace CarpaServer.Common.Proxy
{
    public class CarpaPage1ServiceProxy : PageServiceProxy
    {
        public CarpaPage1ServiceProxy() : base("CarpaServer/CarpaServer.Common.CarpaPage1Service.ajax") { }
    }
}
