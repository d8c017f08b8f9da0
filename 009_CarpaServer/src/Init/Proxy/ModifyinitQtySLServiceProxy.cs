using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Init.Proxy
{
    /// <summary>
    /// The page service of the client's ModifyinitQtySL page.
    /// </summary>
    public class ModifyinitQtySLServiceProxy : PageServiceProxy
    {
        public ModifyinitQtySLServiceProxy()
            : base("CarpaServer/CarpaServer.Init.ModifyinitQtySLService.ajax")
        {
        }

        public string CheckSL(string sltypeid)
        {
            return base.Invoke<string>("CheckSL", new HashObject(new string[] { "sltypeid" }, new object[] { sltypeid }));
        }
    }
}
