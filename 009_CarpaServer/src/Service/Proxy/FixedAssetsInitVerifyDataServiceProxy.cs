/*
 * Points a client proxy at the FixedAssetsInitVerifyDataService ajax path and defines no
 * operations of its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Service.Proxy
{
    public class FixedAssetsInitVerifyDataServiceProxy : Carpa.Net.PageServiceProxy
    {
        public FixedAssetsInitVerifyDataServiceProxy() : 
                base("CarpaServer/CarpaServer.Service.FixedAssetsInitVerifyDataService.ajax")
        {
        }
    }
}
