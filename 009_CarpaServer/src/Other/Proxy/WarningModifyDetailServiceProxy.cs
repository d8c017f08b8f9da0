using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's WarningModifyDetail page.
    /// </summary>
    public class WarningModifyDetailServiceProxy : PageServiceProxy
    {
        public WarningModifyDetailServiceProxy()
            : base("CarpaServer/CarpaServer.Other.WarningModifyDetailService.ajax")
        {
        }

        public void UpdateUnWarningList(Carpa.Collections.IHashObject hashObject)
        {
            base.Invoke("UpdateUnWarningList", new Carpa.Collections.HashObject(new string[] { "hashObject" }, new object[] { hashObject }));
        }
    }
}
