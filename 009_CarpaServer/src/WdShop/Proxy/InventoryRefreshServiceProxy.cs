/*
 * Client proxy whose InventoryRefresh call sends one data entry and passes the bool reply to
 * onSuccess, with null as the last Invoke argument.
 */
namespace CarpaServer.WdShop.Proxy{

    using Carpa.Collections;
    using Carpa.Net;

    public class InventoryRefreshServiceProxy : PageServiceProxy
    {

        public InventoryRefreshServiceProxy()
            : base("CarpaServer/CarpaServer.WdShop.InventoryRefreshService.ajax")
        {
        }
        
        public void InventoryRefresh( IHashObject data ,WebServiceSucceedEventHandler<bool> onSuccess )
        {
            this.Invoke<bool>("InventoryRefresh", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, null);
        }
    }
}
