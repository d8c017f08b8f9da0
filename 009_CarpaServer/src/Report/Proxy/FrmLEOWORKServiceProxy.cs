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
        /// The accounts that the report lists (param: v, operator, atypeid as a LIKE pattern).
        /// </summary>
        public System.Collections.IList QueryAtype(Carpa.Collections.IHashObject param)
        {
            return base.Invoke<System.Collections.IList>("QueryAtype", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
        }
    }
}
