/*
 * Three proxy classes that each pass a fixed service path ending in .ajax to the PageServiceProxy
 * constructor and declare no methods of their own. Anything done through them uses inherited
 * members.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
    public class IncExpInputServiceProxy : Carpa.Net.PageServiceProxy
    {
        /// <summary>
        /// The path is the only thing each constructor sets. The three paths differ only in the
        /// service name before .ajax.
        /// </summary>
        public IncExpInputServiceProxy()
            : base("CarpaServer/CarpaServer.Account.IncExpInputService.ajax")
        { }
    }
    public class DepYfCxDwListServiceProxy : Carpa.Net.PageServiceProxy
    {
        public DepYfCxDwListServiceProxy()
            : base("CarpaServer/CarpaServer.Account.DepYfCxDwListService.ajax")
        { }
    }
    public class ArApCx_LineServiceProxy : Carpa.Net.PageServiceProxy
    {
        public ArApCx_LineServiceProxy()
            : base("CarpaServer/CarpaServer.Account.ArApCx_LineService.ajax")
        { }
    }
}
