using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's FrmLEOWORK page.
    /// </summary>
    public class FrmLEOWORKServiceProxy : PageServiceProxy
    {
        public FrmLEOWORKServiceProxy()
            : base("CarpaServer/CarpaServer.Report.FrmLEOWORKService.ajax")
        {
        }

        /// <summary>
        /// The accounts under an account class (param: atypeid as a LIKE pattern, operator, v):
        /// one row per account, afullname and typeid.
        /// </summary>
        public System.Collections.IList QueryAtype(Carpa.Collections.IHashObject param)
        {
            return Invoke<System.Collections.IList>("QueryAtype", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
        }
    }
}
