/*
 * Client proxy whose single remote call, Delete, sends the record and the pager id as two named
 * arguments and reports a bool to onSuccess.
 */
namespace CarpaServer.Base.Proxy{

    using Carpa.Collections;
    using Carpa.Net;

    public class AreaQueryResultServiceProxy : PageServiceProxy
    {

        public AreaQueryResultServiceProxy()
            : base("CarpaServer/CarpaServer.Base.AreaQueryResultService.ajax")
        {
        }
        
        public void Delete( IHashObject obj ,string pagerId ,WebServiceSucceedEventHandler<bool> onSuccess )
        {
            this.Invoke<bool>("Delete", new HashObject(new string[] { "obj", "pagerId" }, new object[] { obj, pagerId }), onSuccess, null);
        }
    }
}
