/*
 * Client proxy that only supplies the carWashCheckService ajax path to PageServiceProxy.
 */
namespace CarpaServer.QP.Repair.Proxy{

    using Carpa.Collections;
    using Carpa.Net;

    public class carWashCheckServiceProxy : PageServiceProxy
    {

        public carWashCheckServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Repair.carWashCheckService.ajax")
        {
        }
    }
}
