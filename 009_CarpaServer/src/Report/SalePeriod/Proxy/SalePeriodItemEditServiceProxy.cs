using Carpa.Net;

namespace CarpaServer.Report.SalePeriod.Proxy
{
    /// <summary>
    /// The page service of the client's SalePeriodItemEdit page.
    /// </summary>
    public class SalePeriodItemEditServiceProxy : PageServiceProxy
    {
        public SalePeriodItemEditServiceProxy()
            : base("CarpaServer/CarpaServer.Report.SalePeriod.SalePeriodItemEditService.ajax")
        {
        }

        /// <summary>
        /// Saves the plan's head; a negative row number says why it failed.
        /// </summary>
        public void SaveHead(Carpa.Collections.IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("SaveHead", new[] { "data" }, new object[] { data }, onSuccess);
        }

        public void BeforeSave(int vchcode)
        {
            base.Invoke("BeforeSave", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }

        public void Save(Carpa.Collections.IHashObject childdata)
        {
            base.Invoke("Save", new Carpa.Collections.HashObject(new string[] { "childdata" }, new object[] { childdata }));
        }
    }
}
