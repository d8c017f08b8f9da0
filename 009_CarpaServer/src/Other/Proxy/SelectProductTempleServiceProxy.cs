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

        /// <summary>The template's rows for the production bill's two grids ("list1", "list2"); flag 1: assemble, 2: split.</summary>
        public void ProductZuZhuang(int id, int flag, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("ProductZuZhuang", new Carpa.Collections.HashObject(new string[] { "id", "flag" }, new object[] { id, flag }), onSuccess);
        }
    }
}
