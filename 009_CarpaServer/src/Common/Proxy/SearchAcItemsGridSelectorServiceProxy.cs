/*
 * Binds a proxy to the remote SearchAcItemsGridSelectorService .ajax address and declares no
 * operations of its own.
 */
using System.Web;

using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
    using CarpaServer;

    public class SearchAcItemsGridSelectorServiceProxy : PageServiceProxy
    {
        public SearchAcItemsGridSelectorServiceProxy()
            : base("CarpaServer/CarpaServer.Common.SearchAcItemsGridSelectorService.ajax")
        {
        }
    }
}
