using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's GoodsNegativeQuery page.
    /// </summary>
    public class GoodsNegativeQueryServiceProxy : PageServiceProxy
    {
        public GoodsNegativeQueryServiceProxy()
            : base("CarpaServer/CarpaServer.Report.GoodsNegativeQueryService.ajax")
        {
        }

        /// <summary>
        /// The operator's default warehouse for bills (param: operatorid, isstop); empty when there is none.
        /// </summary>
        public string GetVchDefaultBillKtype(Carpa.Collections.IHashObject param)
        {
            return base.Invoke<string>("GetVchDefaultBillKtype", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
        }

        public void SaveDraft(Carpa.Collections.IHashObject pageParams, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("SaveDraft", new Carpa.Collections.HashObject(new string[] { "pageParams" }, new object[] { pageParams }), onSuccess);
        }

        public void IncVchNumberDraft(int result, string macAddress, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("IncVchNumberDraft", new Carpa.Collections.HashObject(new string[] { "result", "macAddress" }, new object[] { result, macAddress }), onSuccess);
        }
    }
}
