/*
 * Proxy for the PerformanceDistributionBillService, exposing ClearData and QuickFpData, each keyed
 * by a bill number id string and each in two forms. The callback form returns nothing and passes
 * the integer reply to onSuccess. The returning form gives back base Invoke's integer result
 * directly. Both forms of a call spell out the same function name and the same single
 * "billnumberid" entry separately, so a change to one must be copied to the other.
 */
namespace CarpaServer.Account.Proxy
{
    using System.Runtime.CompilerServices;
    using Carpa.Collections;
    using Carpa.Net;

    public class PerformanceDistributionBillServiceProxy : PageServiceProxy
    {
        public PerformanceDistributionBillServiceProxy() : base("CarpaServer/CarpaServer.Account.PerformanceDistributionBillService.ajax")
        {
        }

        public void ClearData(string billnumberid, WebServiceSucceedEventHandler<int> onSuccess)
        {
            string functionName = "ClearData";
            string[] propertyNames = new string[] { "billnumberid" };
            object[] propertyValues = new object[] { billnumberid };
            base.Invoke<int>(functionName, new HashObject(propertyNames, propertyValues), onSuccess, null);
        }

        public int ClearData(string billnumberid)
        {
            string functionName = "ClearData";
            string[] propertyNames = new string[] { "billnumberid" };
            object[] propertyValues = new object[] { billnumberid };
            return base.Invoke<int>(functionName, new HashObject(propertyNames, propertyValues));
        }

        public void QuickFpData(string billnumberid, WebServiceSucceedEventHandler<int> onSuccess)
        {
            string functionName = "QuickFpData";
            string[] propertyNames = new string[] { "billnumberid" };
            object[] propertyValues = new object[] { billnumberid };
            base.Invoke<int>(functionName, new HashObject(propertyNames, propertyValues), onSuccess, null);
        }

        public int QuickFpData(string billnumberid)
        {
            string functionName = "QuickFpData";
            string[] propertyNames = new string[] { "billnumberid" };
            object[] propertyValues = new object[] { billnumberid };
            return base.Invoke<int>(functionName, new HashObject(propertyNames, propertyValues));
        }
    }
}
