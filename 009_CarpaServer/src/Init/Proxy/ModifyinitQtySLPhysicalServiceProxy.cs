using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Init.Proxy
{
    /// <summary>
    /// The page service of the client's ModifyinitQtySLPhysical page.
    /// </summary>
    public class ModifyinitQtySLPhysicalServiceProxy : PageServiceProxy
    {
        public ModifyinitQtySLPhysicalServiceProxy()
            : base("CarpaServer/CarpaServer.Init.ModifyinitQtySLPhysicalService.ajax")
        {
        }

        public string CheckSL(string sltypeid)
        {
            return base.Invoke<string>("CheckSL", new HashObject(new string[] { "sltypeid" }, new object[] { sltypeid }));
        }
    }
}
