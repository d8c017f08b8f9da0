using Carpa.Net;

namespace CarpaServer.Query.Proxy
{
    /// <summary>
    /// The page service of the client's BookBaseDetail page.
    /// </summary>
    public class BookBaseDetailServiceProxy : PageServiceProxy
    {
        public BookBaseDetailServiceProxy()
            : base("CarpaServer/CarpaServer.Query.BookBaseDetailService.ajax")
        {
        }

        public void GetPRocHalfPtype(Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetPRocHalfPtype", new Carpa.Collections.HashObject(), onSuccess);
        }

        public void GetTotal(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("GetTotal", new Carpa.Collections.HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess);
        }
    }
}
