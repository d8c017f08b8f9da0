using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's BillPtypePrice page.
    /// </summary>
    public class BillPtypePriceServiceProxy : PageServiceProxy
    {
        public BillPtypePriceServiceProxy()
            : base("CarpaServer/CarpaServer.Other.BillPtypePriceService.ajax")
        {
        }

        public System.Collections.IList GetUserPriceLimitData(string userID)
        {
            return base.Invoke<System.Collections.IList>("GetUserPriceLimitData", new Carpa.Collections.HashObject(new string[] { "userID" }, new object[] { userID }));
        }
    }
}
