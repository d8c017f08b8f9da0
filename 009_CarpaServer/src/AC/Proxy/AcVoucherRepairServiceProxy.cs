/*
 * Wraps two calls to the AcVoucherRepairService ajax endpoint, and each call delivers its result
 * only through a success callback.
 */
namespace CarpaServer.AC.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    using System.Runtime.CompilerServices;

    public class AcVoucherRepairServiceProxy : PageServiceProxy {
        public AcVoucherRepairServiceProxy() : base("CarpaServer/CarpaServer.AC.AcVoucherRepairService.ajax") {
        }

        public void getLastData(WebServiceSucceedEventHandler<string> onSuccess) {
            // getLastData takes no arguments, so an empty HashObject is sent.
            base.Invoke<string>("getLastData", new HashObject(), onSuccess, null);
        }

        /// <summary>
        /// The names and args arrays are paired by position, so stypeid and flag must stay in the
        /// same order in both.
        /// </summary>
        public void repairAcData(string stypeid, string flag, WebServiceSucceedEventHandler<int> onSuccess) {
            string[] names = new string[] { "stypeid", "flag" };
            object[] args = new object[] { stypeid, flag };
            base.Invoke<int>("repairAcData", new HashObject(names, args), onSuccess, null);
        }
    }
}
