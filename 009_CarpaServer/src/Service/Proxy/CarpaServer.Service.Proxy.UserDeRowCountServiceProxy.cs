/*
 * Wraps the UserDeRowCountService ajax endpoint. Save sends one map under the key "data" and
 * notifies through the non-generic handler, which carries no typed result.
 */
using Carpa.Net;
using Carpa.Collections;
using System.Data.Common;
using Carpa;

namespace CarpaServer.Service.Proxy
{
    public class UserDeRowCountServiceProxy : PageServiceProxy
    {
        public UserDeRowCountServiceProxy( ) : base("CarpaServer/CarpaServer.Service.UserDeRowCountService.ajax")
        {
        }
        public void Save( IHashObject data,WebServiceSucceedEventHandler onSuccess )
        {
            Invoke("Save",new HashObject(new string[] { "data" },new object[] { data}),onSuccess);
        }
    }
}
