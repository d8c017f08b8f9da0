/*
 * Declares a page service proxy bound to one fixed ajax endpoint.
 */
namespace CarpaServer.Account.Proxy
{
    using Carpa.Net;

    public class DepEmployeeArApDetailServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// The endpoint path is the only value passed to the base proxy.
        /// </summary>
        public DepEmployeeArApDetailServiceProxy() : base("CarpaServer/CarpaServer.Account.DepEmployeeArApDetailService.ajax")
        {
        }
    }
}
