using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's PkuCunListPtype page.
    /// </summary>
    public class PkuCunListPtypeServiceProxy : PageServiceProxy
    {
        public PkuCunListPtypeServiceProxy()
            : base("CarpaServer/CarpaServer.Report.PkuCunListPtypeService.ajax")
        {
        }

        /// <summary>
        /// The operator's default warehouse for bills (param: operatorid, isstop); empty when there is none.
        /// </summary>
        public string GetVchDefaultBillKtype(Carpa.Collections.IHashObject param)
        {
            return base.Invoke<string>("GetVchDefaultBillKtype", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
        }

        public System.Collections.IList GetUserPriceLimitData(string userID)
        {
            return base.Invoke<System.Collections.IList>("GetUserPriceLimitData", new Carpa.Collections.HashObject(new string[] { "userID" }, new object[] { userID }));
        }
    }
}
