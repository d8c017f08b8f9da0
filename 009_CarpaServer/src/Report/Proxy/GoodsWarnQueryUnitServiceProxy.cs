using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's GoodsWarnQueryUnit page.
    /// </summary>
    public class GoodsWarnQueryUnitServiceProxy : PageServiceProxy
    {
        public GoodsWarnQueryUnitServiceProxy()
            : base("CarpaServer/CarpaServer.Report.GoodsWarnQueryUnitService.ajax")
        {
        }

        /// <summary>
        /// Whether any product reaches the stock limit that the query asks for (param: ktypeid, nifup, operator, ...).
        /// </summary>
        public bool IsHasDate(Carpa.Collections.IHashObject param)
        {
            return base.Invoke<bool>("IsHasDate", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
        }

        public void IsPtypeGridEmpty(Carpa.Collections.IHashObject pageParams, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("IsPtypeGridEmpty", new Carpa.Collections.HashObject(new string[] { "pageParams" }, new object[] { pageParams }), onSuccess);
        }

        public void CreateDarft(Carpa.Collections.IHashObject pageParams, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("CreateDarft", new Carpa.Collections.HashObject(new string[] { "pageParams" }, new object[] { pageParams }), onSuccess);
        }

        public void IncVchNumberDraft(int resu, string macAddress, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("IncVchNumberDraft", new Carpa.Collections.HashObject(new string[] { "resu", "macAddress" }, new object[] { resu, macAddress }), onSuccess);
        }
    }
}
