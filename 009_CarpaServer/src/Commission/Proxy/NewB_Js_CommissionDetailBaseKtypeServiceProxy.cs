/*
 * Binds its commission service path in the base constructor and declares no methods, so only
 * PageServiceProxy calls are available.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Commission.Proxy
{
    public class NewB_Js_CommissionDetailBaseKtypeServiceProxy : PageServiceProxy
    {
        public NewB_Js_CommissionDetailBaseKtypeServiceProxy() : base("CarpaServer/CarpaServer.Commission.NewB_Js_CommissionDetailBaseKtypeService.ajax") { }     

    }
}
