using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's SelectProductTemple page.
    /// </summary>
    public class SelectProductTempleServiceProxy : PageServiceProxy
    {
        public SelectProductTempleServiceProxy()
            : base("CarpaServer/CarpaServer.Other.SelectProductTempleService.ajax")
        {
        }

        public void GetSearch(string search, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetSearch", new Carpa.Collections.HashObject(new string[] { "search" }, new object[] { search }), onSuccess);
        }
    }
}
