using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Report.SalePeriod.Proxy
{
    /// <summary>
    /// The page service of the client's sales plan finish condition dialog
    /// (SalePlanFinishCondition).
    /// </summary>
    public class SalePlanFinishConditionServiceProxy : PageServiceProxy
    {
        public SalePlanFinishConditionServiceProxy()
            : base("CarpaServer/CarpaServer.Report.SalePeriod.SalePlanFinishConditionService.ajax")
        {
        }

        /// <summary>
        /// Whether the sales plan of voucher code vchcode no longer exists (the caller then asks
        /// for another plan).
        /// </summary>
        public bool CheckSalePlanNdxExist(string vchcode)
        {
            return Invoke<bool>("CheckSalePlanNdxExist", new HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }

        /// <summary>
        /// Keeps (or, saveData false, drops) the user's chosen date range for the next time.
        /// </summary>
        public void SavaData(bool saveData, string userId, string beginDate, string endDate, int flag, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("SavaData", new HashObject(new string[] { "saveData", "userId", "beginDate", "endDate", "flag" }, new object[] { saveData, userId, beginDate, endDate, flag }), onSuccess);
        }
    }
}
