using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy of the page service CarpaServer.Base.UserLimitService, as the client page that uses it calls it.
    /// </summary>
    public class UserLimitServiceProxy : PageServiceProxy
    {
        public UserLimitServiceProxy() : base("CarpaServer/CarpaServer.Base.UserLimitService.ajax") { }

        public bool HasPos()
        {
            return Invoke<bool>("HasPos", new HashObject());
        }

        public bool CheckIsHighLevel(string etypeid, string limit)
        {
            return Invoke<bool>("CheckIsHighLevel", new HashObject(new string[] {"etypeid", "limit"}, new object[] {etypeid, limit}));
        }

        public void SaveLimitGetEmployee(IHashObject data, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("SaveLimitGetEmployee", new HashObject(new string[] {"data"}, data), onSuccess);
        }

        public void AddUserGetEmployee(IHashObject data, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("AddUserGetEmployee", new HashObject(new string[] {"data"}, data), onSuccess);
        }

        public void GetEmploySource(WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("GetEmploySource", new HashObject(), onSuccess);
        }

        public void SaveLimit(IHashObject data, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("SaveLimit", new HashObject(new string[] {"data"}, data), onSuccess);
        }

        public int UpdateYSState(string keyNo, string etypeid, string state)
        {
            return Invoke<int>("UpdateYSState", new HashObject(new string[] {"keyNo", "etypeid", "state"}, new object[] {keyNo, etypeid, state}));
        }

        public int IsExsit(string keyNo)
        {
            return Invoke<int>("IsExsit", new HashObject(new string[] {"keyNo"}, keyNo));
        }
    }
}
