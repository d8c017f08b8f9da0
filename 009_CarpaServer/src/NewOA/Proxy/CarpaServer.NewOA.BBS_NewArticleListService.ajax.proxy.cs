/*
 * Binds PageServiceProxy to the BBS_NewArticleListService ajax path and declares no remote calls
 * of its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.NewOA.Proxy
{
    public class BBS_NewArticleListServiceProxy : PageServiceProxy
    {
        public BBS_NewArticleListServiceProxy()
            : base("CarpaServer/CarpaServer.NewOA.BBS_NewArticleListService.ajax")
        {
        }
    }
}
