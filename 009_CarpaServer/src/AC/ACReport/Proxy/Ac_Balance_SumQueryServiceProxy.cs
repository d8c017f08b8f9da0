/*
 * Client proxy bound to the Ac_Balance_SumQueryService ajax path; it declares no call methods of
 * its own.
 */
namespace CarpaServer.AC.ACReport.Proxy {
    

    public class Ac_Balance_SumQueryServiceProxy:Carpa.Net.PageServiceProxy {
        public Ac_Balance_SumQueryServiceProxy()
            : base("CarpaServer/CarpaServer.AC.ACReport.Ac_Balance_SumQueryService.ajax") {
        }
    }
}
