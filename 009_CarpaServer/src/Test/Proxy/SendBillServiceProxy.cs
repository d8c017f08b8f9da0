/*
 * Client proxy bound to the SendBillService ajax path, with nothing beyond what PageServiceProxy
 * provides.
 */
namespace CarpaServer.Test.Proxy{
    using Carpa.Collections;
    using Carpa.Net;


    public class SendBillServiceProxy : PageServiceProxy
    {

        public SendBillServiceProxy()
            : base("CarpaServer/CarpaServer.Test.SendBillService.ajax")
        {
        }
    }
}
