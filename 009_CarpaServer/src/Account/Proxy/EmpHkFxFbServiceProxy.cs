/*
 * Client proxy with no methods of its own, bound through PageServiceProxy to the EmpHkFxFbService
 * ajax path.
 */
namespace CarpaServer.Account.Proxy{
    using Carpa.Collections;
    using Carpa.Net;

    public class EmpHkFxFbServiceProxy : PageServiceProxy
    {

        public EmpHkFxFbServiceProxy()
            : base("CarpaServer/CarpaServer.Account.EmpHkFxFbService.ajax")
        {
        }
    }
}
