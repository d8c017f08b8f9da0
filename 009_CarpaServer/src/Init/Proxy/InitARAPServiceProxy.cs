using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Init.Proxy
{
    /// <summary>
    /// The page service of the client's InitARAP page.
    /// </summary>
    public class InitARAPServiceProxy : PageServiceProxy
    {
        public InitARAPServiceProxy()
            : base("CarpaServer/CarpaServer.Init.InitARAPService.ajax")
        {
        }

        public void CheckDate(string btypeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("CheckDate", new HashObject(new string[] { "btypeid" }, new object[] { btypeid }), onSuccess);
        }

        public void ModifyARAP(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("ModifyARAP", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }
    }
}
