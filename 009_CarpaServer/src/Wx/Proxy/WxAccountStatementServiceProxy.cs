using Carpa.Net;

namespace CarpaServer.Wx.Proxy
{
    /// <summary>
    /// The page service of the client's WxAccountStatement page.
    /// </summary>
    public class WxAccountStatementServiceProxy : PageServiceProxy
    {
        public WxAccountStatementServiceProxy()
            : base("CarpaServer/CarpaServer.Wx.WxAccountStatementService.ajax")
        {
        }

        public void IsHasTheVchcode(int vchcode, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("IsHasTheVchcode", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }), onSuccess);
        }
    }
}
