using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's FixedImpairment page.
    /// </summary>
    public class FixedImpairmentServiceProxy : PageServiceProxy
    {
        public FixedImpairmentServiceProxy()
            : base("CarpaServer/CarpaServer.Report.FixedImpairmentService.ajax")
        {
        }

        public void GetAccountDetail(string dlyname, int pVchcode, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetAccountDetail", new Carpa.Collections.HashObject(new string[] { "dlyname", "pVchcode" }, new object[] { dlyname, pVchcode }), onSuccess);
        }

        public string LoadAtypeRelate(string ftypeid)
        {
            return base.Invoke<string>("LoadAtypeRelate", new Carpa.Collections.HashObject(new string[] { "ftypeid" }, new object[] { ftypeid }));
        }

        public void LoadFixedAssets(Carpa.Collections.IHashObject criteria, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("LoadFixedAssets", new Carpa.Collections.HashObject(new string[] { "criteria" }, new object[] { criteria }), onSuccess);
        }

        public void LoadFixedImpairment(Carpa.Collections.IHashObject criteria, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("LoadFixedImpairment", new Carpa.Collections.HashObject(new string[] { "criteria" }, new object[] { criteria }), onSuccess);
        }

        public void SaveFixedImpairment(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("SaveFixedImpairment", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }), onSuccess);
        }

        public void UpdateVchCountNumber(int p1, System.DateTime p2, string macAddress, bool p4, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("UpdateVchCountNumber", new Carpa.Collections.HashObject(new string[] { "p1", "p2", "macAddress", "p4" }, new object[] { p1, p2, macAddress, p4 }), onSuccess);
        }
    }
}
