/*
 * Proxy that hands one service path to its base class constructor and adds no methods, relying
 * only on inherited members.
 */
using Carpa.Collections;
using Carpa.Data;
using Carpa.Data.Mapping;
using Carpa.Net.ClientService;
using Carpa.Service.Security;
using Carpa.Utils;


namespace CarpaServer.Service.Proxy
{
    public class AssetsChangeResultServiceProxy : Carpa.Net.PageServiceProxy
    {
        public AssetsChangeResultServiceProxy()
            : base("CarpaServer/CarpaServer.Service.AssetsChangeResultService.ajax")
        {
        }
    }
}
