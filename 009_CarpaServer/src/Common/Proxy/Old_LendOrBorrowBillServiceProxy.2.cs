/*
 * Client proxy for the Old_LendOrBorrowBillService endpoint, with one call that sends five string
 * settings to the server's SaveUserConfigData method.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
    public class Old_LendOrBorrowBillServiceProxy : PageServiceProxy
    {

        #region 构造方法
        public Old_LendOrBorrowBillServiceProxy()
            : base("CarpaServer/CarpaServer.Common.Old_LendOrBorrowBillService.ajax")
        {

        }
        #endregion
        #region 方法五
        public void SaveUserConfigData(string url, string loadbilltype, string begindate, string loadbillstate, string nflag, WebServiceSucceedEventHandler onSuccess)
        {
            // Keys the five values by their parameter names, in the same order as the value array.
            // Unlike the typed handlers in other calls, onSuccess here is the non-generic handler
            // type.
            base.Invoke("SaveUserConfigData", new HashObject(new string[] { "url", "loadbilltype", "begindate", "loadbillstate", "nflag" }, new object[] { url, loadbilltype, begindate, loadbillstate, nflag }), onSuccess, null);
           
        }
        #endregion
    }
}
