/*
 * Forwards commission-rule operations to a remote page service: each method wraps its arguments in
 * a HashObject keyed by name, then calls Invoke with the service method's name and the caller's
 * success handler.
 */
using Carpa.Collections;

namespace CarpaServer.AdvancedCommission.Proxy
{
	public class SetCommissionRuleServiceProxy : Carpa.Net.PageServiceProxy
    {

        /// <summary>
        /// The base receives the service's ajax address, and every call here goes to that one
        /// endpoint.
        /// </summary>
        public SetCommissionRuleServiceProxy(): base("CarpaServer/CarpaServer.AdvancedCommission.SetCommissionRuleService.ajax"){}

        public void Del(IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
		{
			// The whole rule object travels under the single key "obj"; DisableAndEnable and Audit
			// send the same shape.
			this.Invoke("Del", new HashObject(new string[]{"obj"}, new object[] { obj }), onSuccess, null);
		}


        public void DisableAndEnable(IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            this.Invoke("DisableAndEnable", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess, null);
        }


        public void Audit(IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            this.Invoke("Audit", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess, null);
        }


        public void CopyAddBill(int billnumberid, string userid, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            // The key array and value array pair up by position.
            this.Invoke("CopyAddBill", new HashObject(new string[] { "billnumberid", "userid" }, new object[] { billnumberid, userid }), onSuccess, null);
        }

        public void CheckBillCode(int billnumberid, string billcode, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // The generic Invoke<bool> hands the handler a bool rather than an untyped result.
            this.Invoke<bool>("CheckBillCode", new HashObject(new string[] { "billnumberid", "billcode" }, new object[] { billnumberid, billcode }), onSuccess, null);
        }


    }
}
