/*
 * Points a page service proxy at the commission condition input service's fixed ajax endpoint.
 */
using Carpa.Net;

namespace CarpaServer.Commission.Proxy
{
    public class Js_CommissionConditionInputServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// The endpoint path is fixed here and handed to the base proxy.
        /// </summary>
        public Js_CommissionConditionInputServiceProxy()
            : base("CarpaServer/CarpaServer.Commission.Js_CommissionConditionInputService.ajax")
        {
        }

    }
}
