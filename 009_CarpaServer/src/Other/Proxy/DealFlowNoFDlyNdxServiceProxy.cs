using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's DealFlowNoFDlyNdx page.
    /// </summary>
    public class DealFlowNoFDlyNdxServiceProxy : PageServiceProxy
    {
        public DealFlowNoFDlyNdxServiceProxy()
            : base("CarpaServer/CarpaServer.Other.DealFlowNoFDlyNdxService.ajax")
        {
        }

        public void DealFlowNoFDlyNdx(Carpa.Collections.IHashObject inparms, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("DealFlowNoFDlyNdx", new Carpa.Collections.HashObject(new string[] { "inparms" }, new object[] { inparms }), onSuccess);
        }
    }
}
