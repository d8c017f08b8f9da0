using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy of the page service CarpaServer.Base.UserLimitCopyService, as the client page that uses it calls it.
    /// </summary>
    public class UserLimitCopyServiceProxy : PageServiceProxy
    {
        public UserLimitCopyServiceProxy() : base("CarpaServer/CarpaServer.Base.UserLimitCopyService.ajax") { }

        public void GetEmployeeInfo(IHashObject data, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("GetEmployeeInfo", new HashObject(new string[] {"data"}, data), onSuccess);
        }

        public void CopyEmployeeLimit(IHashObject data, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("CopyEmployeeLimit", new HashObject(new string[] {"data"}, data), onSuccess);
        }
    }
}
