/*
 * Client proxy with no calls of its own, tied to the ShowStSerialCountBaseService ajax path
 * through the base constructor.
 */
namespace CarpaServer.Commission.Proxy{
    using Carpa.Collections;
    using Carpa.Net;


    public class ShowStSerialCountBaseServiceProxy : PageServiceProxy
    {

        public ShowStSerialCountBaseServiceProxy()
            : base("CarpaServer/CarpaServer.Commission.ShowStSerialCountBaseService.ajax")
        {
        }
    }
}
