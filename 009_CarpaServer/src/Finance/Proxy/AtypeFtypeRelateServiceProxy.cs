using Carpa.Net;

namespace CarpaServer.Finance.Proxy
{
    /// <summary>
    /// The page service of the client's AtypeFtypeRelate page.
    /// </summary>
    public class AtypeFtypeRelateServiceProxy : PageServiceProxy
    {
        public AtypeFtypeRelateServiceProxy()
            : base("CarpaServer/CarpaServer.Finance.AtypeFtypeRelateService.ajax")
        {
        }

        public int SaveAtypeFtypeRelate(Carpa.Collections.IHashObject parameters)
        {
            return base.Invoke<int>("SaveAtypeFtypeRelate", new Carpa.Collections.HashObject(new string[] { "parameters" }, new object[] { parameters }));
        }
    }
}
