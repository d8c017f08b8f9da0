using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Init.Proxy
{
    /// <summary>
    /// The page service of the client's InitAtype page.
    /// </summary>
    public class InitAtypeServiceProxy : PageServiceProxy
    {
        public InitAtypeServiceProxy()
            : base("CarpaServer/CarpaServer.Init.InitAtypeService.ajax")
        {
        }

        public void ModifyAtype(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("ModifyAtype", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }
    }
}
