/*
 * Client proxy adding no calls; it only binds PageServiceProxy to the
 * BBS_FullTextSearchResultService ajax path.
 */
namespace CarpaServer.NewOA.Proxy{
    using Carpa.Collections;
    using Carpa.Net;


    public class BBS_FullTextSearchResultServiceProxy : PageServiceProxy
    {

        public BBS_FullTextSearchResultServiceProxy()
            : base("CarpaServer/CarpaServer.NewOA.BBS_FullTextSearchResultService.ajax")
        {
        }
    }
}
