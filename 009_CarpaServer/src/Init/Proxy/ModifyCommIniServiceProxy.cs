using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Init.Proxy
{
    /// <summary>
    /// The page service of the client's ModifyCommIni page.
    /// </summary>
    public class ModifyCommIniServiceProxy : PageServiceProxy
    {
        public ModifyCommIniServiceProxy()
            : base("CarpaServer/CarpaServer.Init.ModifyCommIniService.ajax")
        {
        }

        public int GetPtypetype(string ptypeid)
        {
            return base.Invoke<int>("GetPtypetype", new HashObject(new string[] { "ptypeid" }, new object[] { ptypeid }));
        }
    }
}
