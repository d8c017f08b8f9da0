/*
 * Binds the PTypeJsCxDetailService ajax endpoint path to the page service base and declares no
 * calls of its own.
 */
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
    public class PTypeJsCxDetailServiceProxy : Carpa.Net.PageServiceProxy
    {
        public PTypeJsCxDetailServiceProxy()
            : base("CarpaServer/CarpaServer.Account.PTypeJsCxDetailService.ajax")
        {
        }
    }
}
