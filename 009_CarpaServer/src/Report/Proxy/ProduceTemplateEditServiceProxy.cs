using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's ProduceTemplateEdit page.
    /// </summary>
    public class ProduceTemplateEditServiceProxy : PageServiceProxy
    {
        public ProduceTemplateEditServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ProduceTemplateEditService.ajax")
        {
        }

        public int CheckPtype(string p1)
        {
            return base.Invoke<int>("CheckPtype", new Carpa.Collections.HashObject(new string[] { "p1" }, new object[] { p1 }));
        }

        public System.Collections.IList GetsingePtypeQty(Carpa.Collections.IHashObject newdata)
        {
            return base.Invoke<System.Collections.IList>("GetsingePtypeQty", new Carpa.Collections.HashObject(new string[] { "newdata" }, new object[] { newdata }));
        }

        public string GetSn(string mac)
        {
            return base.Invoke<string>("GetSn", new Carpa.Collections.HashObject(new string[] { "mac" }, new object[] { mac }));
        }

        public void IncVchNumberDraft(int p1, string macAddress)
        {
            base.Invoke("IncVchNumberDraft", new Carpa.Collections.HashObject(new string[] { "p1", "macAddress" }, new object[] { p1, macAddress }));
        }

        public int SavePtypeQty(Carpa.Collections.IHashObject newdata)
        {
            return base.Invoke<int>("SavePtypeQty", new Carpa.Collections.HashObject(new string[] { "newdata" }, new object[] { newdata }));
        }

        public int SaveToDly(Carpa.Collections.IHashObject newrow2)
        {
            return base.Invoke<int>("SaveToDly", new Carpa.Collections.HashObject(new string[] { "newrow2" }, new object[] { newrow2 }));
        }

        public int SaveToDlyNdx(Carpa.Collections.IHashObject newrow)
        {
            return base.Invoke<int>("SaveToDlyNdx", new Carpa.Collections.HashObject(new string[] { "newrow" }, new object[] { newrow }));
        }
    }
}
