using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's FrmPrintBill page.
    /// </summary>
    public class FrmPrintBillServiceProxy : PageServiceProxy
    {
        public FrmPrintBillServiceProxy()
            : base("CarpaServer/CarpaServer.Other.FrmPrintBillService.ajax")
        {
        }

        public void SavePrintBillSet(System.Collections.IList saveData, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("SavePrintBillSet", new Carpa.Collections.HashObject(new string[] { "saveData" }, new object[] { saveData }), onSuccess);
        }
    }
}
