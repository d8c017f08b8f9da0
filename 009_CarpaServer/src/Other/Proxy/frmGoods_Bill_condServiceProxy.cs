using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's frmGoods_Bill_cond page.
    /// </summary>
    public class frmGoods_Bill_condServiceProxy : PageServiceProxy
    {
        public frmGoods_Bill_condServiceProxy()
            : base("CarpaServer/CarpaServer.Other.frmGoods_Bill_condService.ajax")
        {
        }

        public void SavaData(bool saveData, string userID, string beginDate, string endDate, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("SavaData", new Carpa.Collections.HashObject(new string[] { "saveData", "userID", "beginDate", "endDate" }, new object[] { saveData, userID, beginDate, endDate }), onSuccess);
        }
    }
}
