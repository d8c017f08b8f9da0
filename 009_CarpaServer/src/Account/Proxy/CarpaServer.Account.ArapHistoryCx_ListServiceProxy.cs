/*
 * Declares a page service proxy whose only setup is passing the base class a fixed service path
 * ending in .ajax.
 */
using Carpa.Net;
using System.Xml.Serialization;
using CarpaServer.Account;

namespace CarpaServer.Account.Proxy
{
    public class ArapHistoryCx_ListServiceProxy : Carpa.Net.PageServiceProxy
    {
        public ArapHistoryCx_ListServiceProxy()
            : base( "CarpaServer/CarpaServer.Account.ArapHistoryCx_ListService.ajax" )
        {
        }
    }
}
