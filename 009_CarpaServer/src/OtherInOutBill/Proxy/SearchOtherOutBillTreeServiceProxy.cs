/*
 * Proxy holding the other-out bill tree search service path, with no calls declared.
 */
namespace CarpaServer.OtherInOutBill.Proxy {
    
    
    public class SearchOtherOutBillTreeServiceProxy : Carpa.Net.PageServiceProxy {
        
        public SearchOtherOutBillTreeServiceProxy() : 
                base("CarpaServer/CarpaServer.OtherInOutBill.SearchOtherOutBillTreeService.ajax") {
        }
    }
}
