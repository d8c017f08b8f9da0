/*
 * Client proxy bound to the ChooseReceiptOneTypeService ajax path, declaring no calls.
 */
namespace CarpaServer.Base.Proxy {
    

    public class ChooseReceiptOneTypeServiceProxy:Carpa.Net.PageServiceProxy {
        public ChooseReceiptOneTypeServiceProxy()
            : base("CarpaServer/CarpaServer.Base.ChooseReceiptOneTypeService.ajax") {
        }
    }
}
