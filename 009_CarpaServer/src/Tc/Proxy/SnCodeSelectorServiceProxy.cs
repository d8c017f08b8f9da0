using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Tc.Proxy
{
    /// <summary>
    /// The page service of the client's SnCodeSelector page.
    /// </summary>
    public class SnCodeSelectorServiceProxy : PageServiceProxy
    {
        public SnCodeSelectorServiceProxy()
            : base("CarpaServer/CarpaServer.Tc.SnCodeSelectorService.ajax")
        {
        }

        public IList GetPtypeSNInput(string vchtype, string ptypeid, string sncode, IHashObject data)
        {
            return base.Invoke<IList>("GetPtypeSNInput", new HashObject(new string[] { "vchtype", "ptypeid", "sncode", "data" }, new object[] { vchtype, ptypeid, sncode, data }));
        }
    }
}
