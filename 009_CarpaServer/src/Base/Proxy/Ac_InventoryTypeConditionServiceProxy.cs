/*
 * Client proxy bound to the Ac_InventoryTypeConditionService ajax path, with no call methods of
 * its own.
 */
namespace CarpaServer.Base.Proxy {
    

    public class Ac_InventoryTypeConditionServiceProxy:Carpa.Net.PageServiceProxy {
        public Ac_InventoryTypeConditionServiceProxy()
            : base("CarpaServer/CarpaServer.Base.Ac_InventoryTypeConditionService.ajax") {
        }
    }
}
