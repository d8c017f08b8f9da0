using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's BusinessComm page.
    /// </summary>
    public class BusinessCommServiceProxy : PageServiceProxy
    {
        public BusinessCommServiceProxy()
            : base("CarpaServer/CarpaServer.Other.BusinessCommService.ajax")
        {
        }

        public string GetSlsKtypeid(string sltypeID)
        {
            return base.Invoke<string>("GetSlsKtypeid", new Carpa.Collections.HashObject(new string[] { "sltypeID" }, new object[] { sltypeID }));
        }

        public int IsKtypeUseSL(string ktypeID)
        {
            return base.Invoke<int>("IsKtypeUseSL", new Carpa.Collections.HashObject(new string[] { "ktypeID" }, new object[] { ktypeID }));
        }

        public object GetSysData(string arg0)
        {
            return base.Invoke<object>("GetSysData", new Carpa.Collections.HashObject(new string[] { "arg0" }, new object[] { arg0 }));
        }

        public void SaveSysData(string arg0, string ktype)
        {
            base.Invoke("SaveSysData", new Carpa.Collections.HashObject(new string[] { "arg0", "ktype" }, new object[] { arg0, ktype }));
        }
    }
}
