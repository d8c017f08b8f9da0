using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's BomTree page.
    /// </summary>
    public class BomTreeServiceProxy : PageServiceProxy
    {
        public BomTreeServiceProxy()
            : base("CarpaServer/CarpaServer.Other.BomTreeService.ajax")
        {
        }

        public void SaveBomTree(Carpa.Collections.IHashObject hashObject, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("SaveBomTree", new Carpa.Collections.HashObject(new string[] { "hashObject" }, new object[] { hashObject }), onSuccess);
        }
    }
}
