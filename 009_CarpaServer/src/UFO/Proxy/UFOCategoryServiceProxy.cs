
/*
 * Proxy to the UFOCategoryService endpoint; saveOK nests a whole IHashObject as one value under
 * the key "data" and passes the string result to a callback.
 */
namespace CarpaServer.UFO.Proxy
{
    public class UFOCategoryServiceProxy : Carpa.Net.PageServiceProxy
    {
        public UFOCategoryServiceProxy()
            : base("CarpaServer/CarpaServer.UFO.UFOCategoryService.ajax")
        {
        }

        public void saveOK(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
            this.Invoke<string>("saveOK", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess, null);
        }
    }
}
