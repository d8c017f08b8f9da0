using Carpa.Net;

namespace CarpaServer.Report.finance.Proxy
{
    /// <summary>
    /// The page service of the client's AccountTreeModify page.
    /// </summary>
    public class AccountTreeModifyServiceProxy : PageServiceProxy
    {
        public AccountTreeModifyServiceProxy()
            : base("CarpaServer/CarpaServer.Report.finance.AccountTreeModifyService.ajax")
        {
        }

        /// <summary>
        /// Whether an account table of this mode already bears the name.
        /// </summary>
        public bool ExsitName(string mode, string name, string cndid)
        {
            return Invoke<bool>("ExsitName", new[] { "mode", "name", "cndid" }, new object[] { mode, name, cndid });
        }
    }
}
