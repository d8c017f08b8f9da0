/*
 * Client proxy for the EmployeeLiftRuleBaseService .ajax path. The two bill calls send one
 * billnumberid string and report only completion through an untyped handler. Del sends a whole
 * IHashObject and receives an IHashObject through its handler.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stat.Proxy
{
    public class EmployeeLiftRuleBaseServiceProxy : PageServiceProxy
    {
        public EmployeeLiftRuleBaseServiceProxy()
            : base("CarpaServer/CarpaServer.Stat.EmployeeLiftRuleBaseService.ajax")
        {
        }

        public void doUnCheckBill(string billnumberid, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("doUnCheckBill", new HashObject("billnumberid", billnumberid), onSuccess, null);
        }

        public void doStopUseBill(string billnumberid, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("doStopUseBill", new HashObject("billnumberid", billnumberid), onSuccess, null);
        }

        /// <summary>
        /// The caller's object is nested as one value under the key obj rather than being spread
        /// into separate keys.
        /// </summary>
        public void Del(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("Del", new HashObject("obj", obj), onSuccess, null);
        }
    }
}
