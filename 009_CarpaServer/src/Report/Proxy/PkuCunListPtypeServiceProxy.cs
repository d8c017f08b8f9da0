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
        /// The operator's default warehouse of the bills (param: operatorid, isstop); empty for none.
        /// </summary>
        public string GetVchDefaultBillKtype(Carpa.Collections.IHashObject param)
        {
            return Invoke<string>("GetVchDefaultBillKtype", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
        }
    }
}
