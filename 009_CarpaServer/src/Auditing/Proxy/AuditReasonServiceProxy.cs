/*
 * Proxy to the AuditReasonService endpoint that exposes GetPriceSetName in two forms: one hands
 * the string result to a callback, and the other blocks and returns it.
 */
using Carpa.Collections;

namespace CarpaServer.Auditing.Proxy
{
    public class AuditReasonServiceProxy : Carpa.Net.PageServiceProxy
    {
        public AuditReasonServiceProxy()
            : base("CarpaServer/CarpaServer.Auditing.AuditReasonService.ajax")
        {
        }

        public void GetPriceSetName(int id, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
            // The integer id goes in a one-entry HashObject keyed "id", and null fills the final
            // Invoke argument.
            this.Invoke<string>("GetPriceSetName", new Carpa.Collections.HashObject(new string[] { "id" }, new object[] { id }), onSuccess, null);
        }

        public string GetPriceSetName(int id)
        {
            return this.Invoke<string>("GetPriceSetName", new Carpa.Collections.HashObject(new string[] { "id" }, new object[] { id }));
        }
    }
}
