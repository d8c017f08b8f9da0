using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Init.Proxy
{
    /// <summary>
    /// The page service of the client's ModifySideQtySL page.
    /// </summary>
    public class ModifySideQtySLServiceProxy : PageServiceProxy
    {
        public ModifySideQtySLServiceProxy()
            : base("CarpaServer/CarpaServer.Init.ModifySideQtySLService.ajax")
        {
        }

        public string CheckSL(string sltypeid)
        {
            return base.Invoke<string>("CheckSL", new HashObject(new string[] { "sltypeid" }, new object[] { sltypeid }));
        }
    }
}
