/*
 * Binds the OutDateGetInputService ajax endpoint path to the page service base; the class declares
 * no calls of its own.
 */
using Carpa.Collections;
using CarpaServer.Vch;

namespace CarpaServer.Account.Proxy
{
    public class OutDateGetInputServiceProxy : Carpa.Net.PageServiceProxy
    {
        public OutDateGetInputServiceProxy()
            : base("CarpaServer/CarpaServer.Account.OutDateGetInputService.ajax")
        {
        }
    }
}
