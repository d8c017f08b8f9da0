/*
 * Binds the BelvovelLoadBypeConditonService ajax endpoint path to the page service base and
 * declares no calls of its own.
 */
using Carpa.Collections;

namespace CarpaServer.Belvovel.Proxy
{
    public class BelvovelLoadBypeConditonServiceProxy : Carpa.Net.PageServiceProxy
    {
        public BelvovelLoadBypeConditonServiceProxy()
            : base("CarpaServer/CarpaServer.Belvovel.BelvovelLoadBypeConditonService.ajax")
        {
        }
    }
}
