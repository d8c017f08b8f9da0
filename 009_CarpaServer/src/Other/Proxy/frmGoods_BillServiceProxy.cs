using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's frmGoods_Bill page.
    /// </summary>
    public class frmGoods_BillServiceProxy : PageServiceProxy
    {
        public frmGoods_BillServiceProxy()
            : base("CarpaServer/CarpaServer.Other.frmGoods_BillService.ajax")
        {
        }

        public void SavaData(bool saveData, string userID, string beginDate, string endDate, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("SavaData", new Carpa.Collections.HashObject(new string[] { "saveData", "userID", "beginDate", "endDate" }, new object[] { saveData, userID, beginDate, endDate }), onSuccess);
        }
    }
}
