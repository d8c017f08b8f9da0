using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's CheckType page.
    /// </summary>
    public class CheckTypeServiceProxy : PageServiceProxy
    {
        public CheckTypeServiceProxy()
            : base("CarpaServer/CarpaServer.Report.CheckTypeService.ajax")
        {
        }

        public Carpa.Collections.IHashObject AddOneCheckTag(Carpa.Collections.IHashObject runnumber)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("AddOneCheckTag", new Carpa.Collections.HashObject(new string[] { "runnumber" }, new object[] { runnumber }));
        }

        public string CheckKtype(Carpa.Collections.IHashObject warehouseRight)
        {
            return base.Invoke<string>("CheckKtype", new Carpa.Collections.HashObject(new string[] { "warehouseRight" }, new object[] { warehouseRight }));
        }

        public void DeleteCheckLog(string ktypeid, string updateTag, string pdmode, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("DeleteCheckLog", new Carpa.Collections.HashObject(new string[] { "ktypeid", "updateTag", "pdmode" }, new object[] { ktypeid, updateTag, pdmode }), onSuccess);
        }

        public object IsKtypeUseSL(string ktypeid)
        {
            return base.Invoke<object>("IsKtypeUseSL", new Carpa.Collections.HashObject(new string[] { "ktypeid" }, new object[] { ktypeid }));
        }
    }
}
