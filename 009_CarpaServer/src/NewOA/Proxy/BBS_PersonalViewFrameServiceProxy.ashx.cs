/*
 * Adds nothing; the constructor passes the BBS personal view frame service path to the base proxy.
 */
using Carpa.Net;

namespace CarpaServer.NewOA.Proxy
{
    public class BBS_PersonalViewFrameServiceProxy : PageServiceProxy
    {
        public BBS_PersonalViewFrameServiceProxy()
            : base("CarpaServer/CarpaServer.NewOA.BBS_PersonalViewFrameService.ajax")
        {
        }
    }
}
