using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy of the page service CarpaServer.Base.ItemListsService, as the client page that uses it calls it.
    /// </summary>
    public class ItemListsServiceProxy : PageServiceProxy
    {
        public ItemListsServiceProxy() : base("CarpaServer/CarpaServer.Base.ItemListsService.ajax") { }
    }
}
