/*
 * Binds a PageServiceProxy to the BtypeStartEditService ajax path and adds no operations of its
 * own.
 */
using Carpa.Net;
using Carpa.Collections;
using System.Data.Common;
using Carpa;

namespace CarpaServer.Service.Proxy
{
    public class BtypeStartEditServiceProxy : PageServiceProxy
    {
        public BtypeStartEditServiceProxy( ) : base("CarpaServer/CarpaServer.Service.BtypeStartEditService.ajax")
        {
        }
    }
}
