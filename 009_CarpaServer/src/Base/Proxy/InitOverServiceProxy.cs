using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy of the page service CarpaServer.Base.InitOverService, as the client page that uses it calls it.
    /// </summary>
    public class InitOverServiceProxy : PageServiceProxy
    {
        public InitOverServiceProxy() : base("CarpaServer/CarpaServer.Base.InitOverService.ajax") { }

        public void IsPointChange(WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("IsPointChange", new HashObject(), onSuccess);
        }

        public void CutDecimal(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("CutDecimal", new HashObject(new string[] {"data"}, data), onSuccess);
        }

        public int CheckBalance()
        {
            return Invoke<int>("CheckBalance", new HashObject());
        }

        public bool CheckBakData()
        {
            return Invoke<bool>("CheckBakData", new HashObject());
        }

        public int GetBakDataCount()
        {
            return Invoke<int>("GetBakDataCount", new HashObject());
        }

        public string GetFixedMaxDate()
        {
            return Invoke<string>("GetFixedMaxDate", new HashObject());
        }

        public int SetInitOver(IHashObject data)
        {
            return Invoke<int>("SetInitOver", new HashObject(new string[] {"data"}, data));
        }

        public void ComIniBalance()
        {
            Invoke("ComIniBalance", new HashObject());
        }
    }
}
