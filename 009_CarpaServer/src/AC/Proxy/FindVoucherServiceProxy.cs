/*
 * Calls the server method GetBillDataSource on the FindVoucherService path, packing the period,
 * group, flow number and stypeid into one HashObject.
 */
#pragma warning disable 1591

namespace CarpaServer.AC.Proxy {
    using Carpa;
    using Carpa.Collections;
    using Carpa.Data;
    using Carpa.Collections.Specialized;
    using Carpa.ComponentModel;
    using Carpa.Net;

    public class FindVoucherServiceProxy : PageServiceProxy {
        
        public FindVoucherServiceProxy() : 
                base("CarpaServer/CarpaServer.AC.FindVoucherService.ajax") {
            }
        
        public void GetBillDataSource(int periodid, int groupid, int flowno, string stypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            // The four key strings pair by position with the four values. onSuccess is the handler
            // for the IHashObject result, and null fills Invoke's last argument.
            this.Invoke<IHashObject>("GetBillDataSource", new HashObject(new string[] {
                        "periodid",
                        "groupid",
                        "flowno",
                        "stypeid"}, new object[] {
                        periodid,
                        groupid,
                        flowno,
                        stypeid}), onSuccess, null);
        }
    }
}
