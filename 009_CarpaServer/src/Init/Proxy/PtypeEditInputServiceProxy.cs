using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Init.Proxy
{
    /// <summary>
    /// The page service of the client's PtypeEditInput page.
    /// </summary>
    public class PtypeEditInputServiceProxy : PageServiceProxy
    {
        public PtypeEditInputServiceProxy()
            : base("CarpaServer/CarpaServer.Init.PtypeEditInputService.ajax")
        {
        }

        public string GetKWStr(string ptypeid, string ktypeid, string table)
        {
            return base.Invoke<string>("GetKWStr", new HashObject(new string[] { "ptypeid", "ktypeid", "table" }, new object[] { ptypeid, ktypeid, table }));
        }

        public IHashObject GetInitQtyTotal(string ptypeid, string ktypeid)
        {
            return base.Invoke<IHashObject>("GetInitQtyTotal", new HashObject(new string[] { "ptypeid", "ktypeid" }, new object[] { ptypeid, ktypeid }));
        }
    }
}
