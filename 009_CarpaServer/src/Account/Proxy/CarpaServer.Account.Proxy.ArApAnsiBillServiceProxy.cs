/*
 * Wraps the ArApAnsiBillService ajax endpoint. GetPreTotal puts its query map under the key
 * "queryParams", passes it to the inherited Invoke and delivers the returned map only through the
 * callback.
 */
using Carpa.Net;
using Carpa.Collections;
using System.Data.Common;
using Carpa;

namespace CarpaServer.Account.Proxy
{
    public class ArApAnsiBillServiceProxy : PageServiceProxy
    {
        public ArApAnsiBillServiceProxy( ) : base("CarpaServer/CarpaServer.Account.ArApAnsiBillService.ajax")
        {
        }
        public void GetPreTotal( IHashObject queryParams,WebServiceSucceedEventHandler<IHashObject> onSuccess )
        {
            Invoke("GetPreTotal",new HashObject(new string[] { "queryParams" },new object[] { queryParams}),onSuccess);
        }
    }
}
