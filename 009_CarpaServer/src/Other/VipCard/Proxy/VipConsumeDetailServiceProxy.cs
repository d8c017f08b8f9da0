using Carpa.Net;

namespace CarpaServer.Other.VipCard.Proxy
{
    /// <summary>
    /// The page service of the client's VipConsumeDetail page.
    /// </summary>
    public class VipConsumeDetailServiceProxy : PageServiceProxy
    {
        public VipConsumeDetailServiceProxy()
            : base("CarpaServer/CarpaServer.Other.VipCard.VipConsumeDetailService.ajax")
        {
        }

        public Carpa.Collections.IHashObject GetAtypeColData()
        {
            return base.Invoke<Carpa.Collections.IHashObject>("GetAtypeColData", new Carpa.Collections.HashObject());
        }
    }
}
