using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's GoodsMultiCodeSet page.
    /// </summary>
    public class GoodsMultiCodeSetServiceProxy : PageServiceProxy
    {
        public GoodsMultiCodeSetServiceProxy()
            : base("CarpaServer/CarpaServer.Other.GoodsMultiCodeSetService.ajax")
        {
        }

        public bool Ischeckcalss(string arg0, string btypeid)
        {
            return base.Invoke<bool>("Ischeckcalss", new Carpa.Collections.HashObject(new string[] { "arg0", "btypeid" }, new object[] { arg0, btypeid }));
        }

        public bool Ischeckdel(string arg0, string btypeid)
        {
            return base.Invoke<bool>("Ischeckdel", new Carpa.Collections.HashObject(new string[] { "arg0", "btypeid" }, new object[] { arg0, btypeid }));
        }

        public void CheckMsg(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("CheckMsg", new Carpa.Collections.HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess);
        }
    }
}
