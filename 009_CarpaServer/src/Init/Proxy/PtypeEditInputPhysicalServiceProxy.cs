using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Init.Proxy
{
    /// <summary>
    /// The page service of the client's PtypeEditInputPhysical page.
    /// </summary>
    public class PtypeEditInputPhysicalServiceProxy : PageServiceProxy
    {
        public PtypeEditInputPhysicalServiceProxy()
            : base("CarpaServer/CarpaServer.Init.PtypeEditInputPhysicalService.ajax")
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
