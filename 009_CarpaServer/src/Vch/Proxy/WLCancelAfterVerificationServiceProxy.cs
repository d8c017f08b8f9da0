/*
 * Client proxy built on MoneyBillServiceProxy that adds GetChargeofftypeList in callback and
 * returning forms.
 */
namespace CarpaServer.Vch.Proxy{

    using Carpa.Collections;
    using Carpa.Net;

    public class WLCancelAfterVerificationServiceProxy : MoneyBillServiceProxy
    {

        public WLCancelAfterVerificationServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.WLCancelAfterVerificationService.ajax")
        {
        }
        
        /// <summary>
        /// Sends an empty HashObject and reads the reply as a string; the overload below returns
        /// that string directly.
        /// </summary>
        public void GetChargeofftypeList( WebServiceSucceedEventHandler<string> onSuccess )
        {
            this.Invoke<string>("GetChargeofftypeList", new HashObject(), onSuccess, null);
        }
        
        public string GetChargeofftypeList()
        {
            return this.Invoke<string>("GetChargeofftypeList", new HashObject());
        }
    }
}
