/*
 * Client proxy whose IniMsgPerson call sends szMessageLevel under that key and uses the untyped
 * Invoke, so onSuccess receives no typed result.
 */
namespace CarpaServer.NewOA.Proxy{
    using Carpa.Collections;
    using Carpa.Net;


    public class BBS_MessageSearchServiceProxy : PageServiceProxy
    {

        public BBS_MessageSearchServiceProxy()
            : base("CarpaServer/CarpaServer.NewOA.BBS_MessageSearchService.ajax")
        {
        }
        
        public void IniMsgPerson( string szMessageLevel ,WebServiceSucceedEventHandler onSuccess )
        {
            this.Invoke("IniMsgPerson", new HashObject(new string[] { "szMessageLevel" }, new object[] { szMessageLevel }), onSuccess, null);
        }
    }
}
