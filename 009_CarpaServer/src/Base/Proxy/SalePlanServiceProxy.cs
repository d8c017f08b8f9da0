using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// The page service of the client's SalePlan page.
    /// </summary>
    public class SalePlanServiceProxy : PageServiceProxy
    {
        public SalePlanServiceProxy()
            : base("CarpaServer/CarpaServer.Base.SalePlanService.ajax")
        {
        }

        public void DeleteData(string vchcode, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("DeleteData", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }), onSuccess);
        }

        public int GetSalePeriodGroupCount()
        {
            return base.Invoke<int>("GetSalePeriodGroupCount", new Carpa.Collections.HashObject());
        }

        public bool IsSalePlanDeleted(string vchcode)
        {
            return base.Invoke<bool>("IsSalePlanDeleted", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }
    }
}
