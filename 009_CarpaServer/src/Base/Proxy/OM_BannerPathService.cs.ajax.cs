/*
 * Client proxy with one call, SetBannerPath. It sends the path string under the key path and
 * delivers the bool result only through onSuccess.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    public class OM_BannerPathServiceProxy : PageServiceProxy
    {
        public OM_BannerPathServiceProxy() : base("CarpaServer/CarpaServer.Base.OM_BannerPathService.ajax")
        {
        }

        public void SetBannerPath(string path, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("SetBannerPath", new HashObject(new string[] {"path"}, new object[] { path }), onSuccess);
        }
    }
}
