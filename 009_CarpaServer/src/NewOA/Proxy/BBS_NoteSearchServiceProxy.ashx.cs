/*
 * Has no calls of its own; only the BBS note search service path is set.
 */
using Carpa.Net;

namespace CarpaServer.NewOA.Proxy
{
    public class BBS_NoteSearchServiceProxy : PageServiceProxy
    {
        public BBS_NoteSearchServiceProxy()
            : base("CarpaServer/CarpaServer.NewOA.BBS_NoteSearchService.ajax")
        {
        }
    }
}
