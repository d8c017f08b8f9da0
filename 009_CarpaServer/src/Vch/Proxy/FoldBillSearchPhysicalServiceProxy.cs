using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
    /// <summary>
    /// The page service of the client's FoldBillSearchPhysical page.
    /// </summary>
    public class FoldBillSearchPhysicalServiceProxy : PageServiceProxy
    {
        public FoldBillSearchPhysicalServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.FoldBillSearchPhysicalService.ajax")
        {
        }

        public void SavaData(bool saveData, string operatorid, string beginDate, string endDate, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("SavaData", new Carpa.Collections.HashObject(new string[] { "saveData", "operatorid", "beginDate", "endDate" }, new object[] { saveData, operatorid, beginDate, endDate }), onSuccess);
        }
    }
}
