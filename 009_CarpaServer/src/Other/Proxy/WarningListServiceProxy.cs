using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's WarningList page.
    /// </summary>
    public class WarningListServiceProxy : PageServiceProxy
    {
        public WarningListServiceProxy()
            : base("CarpaServer/CarpaServer.Other.WarningListService.ajax")
        {
        }

        public System.Collections.IList ExistWarningcount()
        {
            return base.Invoke<System.Collections.IList>("ExistWarningcount", new Carpa.Collections.HashObject());
        }

        public System.Collections.IList LoadKtype()
        {
            return base.Invoke<System.Collections.IList>("LoadKtype", new Carpa.Collections.HashObject());
        }

        public void UpdateUnWarningList(Carpa.Collections.IHashObject pageParas)
        {
            base.Invoke("UpdateUnWarningList", new Carpa.Collections.HashObject(new string[] { "pageParas" }, new object[] { pageParas }));
        }
    }
}
