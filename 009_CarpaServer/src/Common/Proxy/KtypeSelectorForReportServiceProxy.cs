/*
 * Connects to the Common KtypeSelectorForReportService ajax path and offers CheckStockCount in a
 * callback form and a direct form. Both forms send strStockList and etypeid and expect an int.
 */
using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Common.Proxy
{
    public class KtypeSelectorForReportServiceProxy : PageServiceProxy
    {
        public KtypeSelectorForReportServiceProxy()
            : base("CarpaServer/CarpaServer.Common.KtypeSelectorForReportService.ajax")
        {
        }

        public void CheckStockCount(string strStockList, string etypeid, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // The key array and the value array line up by index, so strStockList must stay first
            // in both.
            this.Invoke<int>("CheckStockCount", new HashObject(new string[] { "strStockList", "etypeid" }, new object[] { strStockList, etypeid }), onSuccess, null);
        }

        public int CheckStockCount(string strStockList, string etypeid)
        {
            return this.Invoke<int>("CheckStockCount", new HashObject(new string[] { "strStockList", "etypeid" }, new object[] { strStockList, etypeid }));
        }

    }
}
