using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's BuyPlanPtype page.
    /// </summary>
    public class BuyPlanPtypeServiceProxy : PageServiceProxy
    {
        public BuyPlanPtypeServiceProxy()
            : base("CarpaServer/CarpaServer.Report.BuyPlanPtypeService.ajax")
        {
        }

        public void CreateDraft(Carpa.Collections.IHashObject param, System.Collections.IList selectedItems, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("CreateDraft", new Carpa.Collections.HashObject(new string[] { "param", "selectedItems" }, new object[] { param, selectedItems }), onSuccess);
        }

        public string GetVchDefaultBillKtype(Carpa.Collections.IHashObject param)
        {
            return base.Invoke<string>("GetVchDefaultBillKtype", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
        }
    }
}
