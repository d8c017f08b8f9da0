/*
 * Client proxy built on OAUtilsClientServiceProxy rather than PageServiceProxy, adding one call,
 * modifypoewr, that sends a list and a hash object and reports a bool to onSuccess.
 */
namespace CarpaServer.NewOA.Proxy{
    using Carpa.Collections;
    using Carpa.Net;
    using System.Collections;


    public class BBS_ColTemplateSetupPersonalServiceProxy : OAUtilsClientServiceProxy
    {

        public BBS_ColTemplateSetupPersonalServiceProxy()
            : base("CarpaServer/CarpaServer.NewOA.BBS_ColTemplateSetupPersonalService.ajax")
        {
        }
        
        public void modifypoewr( IList listObj ,IHashObject obj ,WebServiceSucceedEventHandler<bool> onSuccess )
        {
            this.Invoke<bool>("modifypoewr", new HashObject(new string[] { "listObj", "obj" }, new object[] { listObj, obj }), onSuccess, null);
        }
    }
}
