using Carpa.Net;

namespace CarpaServer.Wx.Proxy
{
    /// <summary>
    /// The page service of the client's WxAccountStatementQuery page.
    /// </summary>
    public class WxAccountStatementQueryServiceProxy : PageServiceProxy
    {
        public WxAccountStatementQueryServiceProxy()
            : base("CarpaServer/CarpaServer.Wx.WxAccountStatementQueryService.ajax")
        {
        }
    }
}
