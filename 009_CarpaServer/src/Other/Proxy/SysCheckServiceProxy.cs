using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's SysCheck page.
    /// </summary>
    public class SysCheckServiceProxy : PageServiceProxy
    {
        public SysCheckServiceProxy()
            : base("CarpaServer/CarpaServer.Other.SysCheckService.ajax")
        {
        }

        public bool CheckIsHighLevel(string etypeid, string limit)
        {
            return base.Invoke<bool>("CheckIsHighLevel", new Carpa.Collections.HashObject(new string[] { "etypeid", "limit" }, new object[] { etypeid, limit }));
        }

        public void InvaliAllDateCache()
        {
            base.Invoke("InvaliAllDateCache", new Carpa.Collections.HashObject());
        }
    }
}
