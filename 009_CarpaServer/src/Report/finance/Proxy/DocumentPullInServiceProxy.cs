using Carpa.Net;

namespace CarpaServer.Report.finance.Proxy
{
    /// <summary>
    /// The page service of the client's DocumentPullIn page.
    /// </summary>
    public class DocumentPullInServiceProxy : PageServiceProxy
    {
        public DocumentPullInServiceProxy()
            : base("CarpaServer/CarpaServer.Report.finance.DocumentPullInService.ajax")
        {
        }

        public int AllCovAcData(Carpa.Collections.IHashObject pdata)
        {
            return base.Invoke<int>("AllCovAcData", new Carpa.Collections.HashObject(new string[] { "pdata" }, new object[] { pdata }));
        }

        public Carpa.Collections.IHashObject CheckFixedPullInPeriod(Carpa.Collections.IHashObject obj2)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("CheckFixedPullInPeriod", new Carpa.Collections.HashObject(new string[] { "obj2" }, new object[] { obj2 }));
        }

        public Carpa.Collections.IHashObject CheckPullInPeriod(Carpa.Collections.IHashObject obj2)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("CheckPullInPeriod", new Carpa.Collections.HashObject(new string[] { "obj2" }, new object[] { obj2 }));
        }

        public int CountCovAcData(Carpa.Collections.IHashObject pdata)
        {
            return base.Invoke<int>("CountCovAcData", new Carpa.Collections.HashObject(new string[] { "pdata" }, new object[] { pdata }));
        }

        public int CovAcData(Carpa.Collections.IHashObject pdata)
        {
            return base.Invoke<int>("CovAcData", new Carpa.Collections.HashObject(new string[] { "pdata" }, new object[] { pdata }));
        }

        public System.Collections.IList IsCanPullIn(int vchcode, int vchtype)
        {
            return base.Invoke<System.Collections.IList>("IsCanPullIn", new Carpa.Collections.HashObject(new string[] { "vchcode", "vchtype" }, new object[] { vchcode, vchtype }));
        }

        public Carpa.Collections.IHashObject PullInFixed(Carpa.Collections.IHashObject parObj)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("PullInFixed", new Carpa.Collections.HashObject(new string[] { "parObj" }, new object[] { parObj }));
        }
    }
}
