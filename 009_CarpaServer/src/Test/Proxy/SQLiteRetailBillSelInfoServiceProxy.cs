/*
 * Client proxy adding no calls; it only binds PageServiceProxy to the
 * SQLiteRetailBillSelInfoService ajax path.
 */
namespace CarpaServer.Test.Proxy{
    using Carpa.Collections;
    using Carpa.Net;


    public class SQLiteRetailBillSelInfoServiceProxy : PageServiceProxy
    {

        public SQLiteRetailBillSelInfoServiceProxy()
            : base("CarpaServer/CarpaServer.Test.SQLiteRetailBillSelInfoService.ajax")
        {
        }
    }
}
