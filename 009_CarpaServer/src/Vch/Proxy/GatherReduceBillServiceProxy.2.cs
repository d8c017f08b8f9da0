/*
 * Client proxy for the GatherReduceBillService .ajax path, derived from MoneyBillServiceProxy.
 * IfValidateAccount sends no arguments and has a bool result, passed to onSuccess or returned
 * directly.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
    public class GatherReduceBillServiceProxy : MoneyBillServiceProxy
    {
        public GatherReduceBillServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.GatherReduceBillService.ajax")
        {
        }

        /// <summary>
        /// An empty HashObject is sent because the call carries no arguments.
        /// </summary>
        public void IfValidateAccount(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("IfValidateAccount", new HashObject(), onSuccess, null);
        }

        public bool IfValidateAccount()
        {
            return Invoke<bool>("IfValidateAccount", new HashObject());
        }
    }
}
