using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's QryRetail page.
    /// </summary>
    public class QryRetailServiceProxy : PageServiceProxy
    {
        public QryRetailServiceProxy()
            : base("CarpaServer/CarpaServer.Report.QryRetailService.ajax")
        {
        }

        public System.Collections.IList IsCancelBalance(string vchcode)
        {
            return base.Invoke<System.Collections.IList>("IsCancelBalance", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }

        public bool IsHasBalance(Carpa.Collections.IHashObject pageParams)
        {
            return base.Invoke<bool>("IsHasBalance", new Carpa.Collections.HashObject(new string[] { "pageParams" }, new object[] { pageParams }));
        }

        public bool IsSuspendBalance(string vchcode, string p2)
        {
            return base.Invoke<bool>("IsSuspendBalance", new Carpa.Collections.HashObject(new string[] { "vchcode", "p2" }, new object[] { vchcode, p2 }));
        }

        public Carpa.Collections.IHashObject MergeRetail(Carpa.Collections.IHashObject sParams)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("MergeRetail", new Carpa.Collections.HashObject(new string[] { "sParams" }, new object[] { sParams }));
        }

        public void ResumeBalance(string vchcode)
        {
            base.Invoke("ResumeBalance", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }

        public void SuspendBalance(string vchcode)
        {
            base.Invoke("SuspendBalance", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }
    }
}
