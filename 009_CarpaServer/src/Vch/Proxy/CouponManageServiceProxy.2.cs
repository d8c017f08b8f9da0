/*
 * Proxy whose only code passes its service path to the base class constructor; it declares no
 * methods.
 */
using Carpa.Collections;
using Carpa.Data;
using Carpa.Data.Mapping;
using Carpa.Net.ClientService;
using Carpa.Service.Security;
using Carpa.Utils;


namespace CarpaServer.Vch.Proxy
{
    public class CouponManageServiceProxy : Carpa.Net.PageServiceProxy
    {
        public CouponManageServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.CouponManageService.ajax")
        {
        }
    }
}
