using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's MxmInput page.
    /// </summary>
    public class MxmInputServiceProxy : PageServiceProxy
    {
        public MxmInputServiceProxy()
            : base("CarpaServer/CarpaServer.Other.MxmInputService.ajax")
        {
        }

        public void GetOneBaseInfo(string ptypeid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("GetOneBaseInfo", new Carpa.Collections.HashObject(new string[] { "ptypeid" }, new object[] { ptypeid }), onSuccess);
        }
    }
}
