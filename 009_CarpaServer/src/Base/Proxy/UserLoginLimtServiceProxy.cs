using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy of the page service CarpaServer.Base.UserLoginLimtService, as the client page that uses it calls it.
    /// </summary>
    public class UserLoginLimtServiceProxy : PageServiceProxy
    {
        public UserLoginLimtServiceProxy() : base("CarpaServer/CarpaServer.Base.UserLoginLimtService.ajax") { }

        public void DeleteData(string ids)
        {
            Invoke("DeleteData", new HashObject(new string[] {"ids"}, ids));
        }

        public void SaveData(string etypeid, IList data, WebServiceSucceedEventHandler<string> onSuccess)
        {
            Invoke<string>("SaveData", new HashObject(new string[] {"etypeid", "data"}, new object[] {etypeid, data}), onSuccess);
        }

        public IList GetDataSourse(IHashObject pageParams)
        {
            return Invoke<IList>("GetDataSourse", new HashObject(new string[] {"pageParams"}, pageParams));
        }
    }
}
