using Carpa.Net;

namespace CarpaServer.WeiXinPublic.Proxy
{
    /// <summary>
    /// The page service of the client's WxPublicBinding page.
    /// </summary>
    public class WxPublicBindingServiceProxy : PageServiceProxy
    {
        public WxPublicBindingServiceProxy()
            : base("CarpaServer/CarpaServer.WeiXinPublic.WxPublicBindingService.ajax")
        {
        }

        public bool CheckAppid(string appid, string username)
        {
            return base.Invoke<bool>("CheckAppid", new Carpa.Collections.HashObject(new string[] { "appid", "username" }, new object[] { appid, username }));
        }

        public bool IsModify()
        {
            return base.Invoke<bool>("IsModify", new Carpa.Collections.HashObject());
        }

        public void SaveWxPublicConfig(Carpa.Collections.IHashObject matchehashobj)
        {
            base.Invoke("SaveWxPublicConfig", new Carpa.Collections.HashObject(new string[] { "matchehashobj" }, new object[] { matchehashobj }));
        }

        public void UpdateFile(string type, string filename, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("UpdateFile", new Carpa.Collections.HashObject(new string[] { "type", "filename" }, new object[] { type, filename }), onSuccess);
        }
    }
}
