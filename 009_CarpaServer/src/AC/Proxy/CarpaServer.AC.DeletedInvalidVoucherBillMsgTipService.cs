/*
 * Declares a page service proxy whose only setup is passing one fixed ajax path to its base
 * constructor.
 */
namespace CarpaServer.AC.Proxy {
    using Carpa.Net;
    
    
    public class DeletedInvalidVoucherBillMsgTipServiceProxy : PageServiceProxy {
        
        /// <summary>
        /// The path is hard-coded, so every instance targets the same endpoint.
        /// </summary>
        public DeletedInvalidVoucherBillMsgTipServiceProxy() : 
                base("CarpaServer/CarpaServer.AC.DeletedInvalidVoucherBillMsgTipService.ajax") {
        }
    }
}
