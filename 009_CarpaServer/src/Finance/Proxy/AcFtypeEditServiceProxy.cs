using Carpa.Net;

namespace CarpaServer.Finance.Proxy
{
    /// <summary>
    /// The page service of the client's AcFtypeEdit page.
    /// </summary>
    public class AcFtypeEditServiceProxy : PageServiceProxy
    {
        public AcFtypeEditServiceProxy()
            : base("CarpaServer/CarpaServer.Finance.AcFtypeEditService.ajax")
        {
        }

        public int GetLevLen(string parid)
        {
            return base.Invoke<int>("GetLevLen", new Carpa.Collections.HashObject(new string[] { "parid" }, new object[] { parid }));
        }
    }
}
