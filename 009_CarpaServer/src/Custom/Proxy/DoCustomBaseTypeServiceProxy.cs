using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Custom.Proxy
{
    /// <summary>
    /// The page service of the client's DoCustomBaseType page.
    /// </summary>
    public class DoCustomBaseTypeServiceProxy : PageServiceProxy
    {
        public DoCustomBaseTypeServiceProxy()
            : base("CarpaServer/CarpaServer.Custom.DoCustomBaseTypeService.ajax")
        {
        }

        public void GetBaseInfoCustom(int selfbtid, string controlName, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            base.Invoke<IHashObject>("GetBaseInfoCustom", new HashObject(new string[] { "selfbtid", "controlName" }, new object[] { selfbtid, controlName }), onSuccess);
        }

        public void SaveCustomConfig(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("SaveCustomConfig", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        public void SaveCustomConfigNew(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("SaveCustomConfigNew", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        public void GetXwSelfBTName(string basictypeother, WebServiceSucceedEventHandler<string> onSuccess)
        {
            base.Invoke<string>("GetXwSelfBTName", new HashObject(new string[] { "basictypeother" }, new object[] { basictypeother }), onSuccess);
        }
    }
}
