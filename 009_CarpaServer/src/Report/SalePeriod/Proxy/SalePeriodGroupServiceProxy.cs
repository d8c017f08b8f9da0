using Carpa.Net;

namespace CarpaServer.Report.SalePeriod.Proxy
{
    /// <summary>
    /// The page service of the client's SalePeriodGroup page.
    /// </summary>
    public class SalePeriodGroupServiceProxy : PageServiceProxy
    {
        public SalePeriodGroupServiceProxy()
            : base("CarpaServer/CarpaServer.Report.SalePeriod.SalePeriodGroupService.ajax")
        {
        }

        public void DeleteData(string vchcode, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("DeleteData", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }), onSuccess);
        }

        public bool IsSalePeriodGroupDeleted(string vchcode)
        {
            return base.Invoke<bool>("IsSalePeriodGroupDeleted", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }

        public bool IsSPGInSalePlan(string vchcode)
        {
            return base.Invoke<bool>("IsSPGInSalePlan", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }
    }
}
