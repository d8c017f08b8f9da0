/*
 * Client proxy bound to the AcSubjectAccountingItemCombinationReportService ajax path; it adds no
 * call methods of its own.
 */
namespace CarpaServer.AC.Proxy {
    

    public class AcSubjectAccountingItemCombinationReportServiceProxy:Carpa.Net.PageServiceProxy {
        public AcSubjectAccountingItemCombinationReportServiceProxy()
            : base("CarpaServer/CarpaServer.AC.AcSubjectAccountingItemCombinationReportService.ajax") {
        }
    }
}
