using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Custom.Proxy
{
    /// <summary>
    /// The page service of the client's CustomBaseEdit page.
    /// </summary>
    public class CustomBaseEditServiceProxy : PageServiceProxy
    {
        public CustomBaseEditServiceProxy()
            : base("CarpaServer/CarpaServer.Custom.CustomBaseEditService.ajax")
        {
        }

        public bool IsDelete(IHashObject data)
        {
            return base.Invoke<bool>("IsDelete", new HashObject(new string[] { "data" }, new object[] { data }));
        }

        public bool IsClassed(IHashObject data)
        {
            return base.Invoke<bool>("IsClassed", new HashObject(new string[] { "data" }, new object[] { data }));
        }

        public bool IsExistUserCode(string usercode)
        {
            return base.Invoke<bool>("IsExistUserCode", new HashObject(new string[] { "usercode" }, new object[] { usercode }));
        }

        public void SaveSelfData(IHashObject data, WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("SaveSelfData", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        public IHashObject GetBaseInfoCustom(int selfbtid, string controlName)
        {
            return base.Invoke<IHashObject>("GetBaseInfoCustom", new HashObject(new string[] { "selfbtid", "controlName" }, new object[] { selfbtid, controlName }));
        }

        public IList GetBaseCustomType(int selfbtid)
        {
            return base.Invoke<IList>("GetBaseCustomType", new HashObject(new string[] { "selfbtid" }, new object[] { selfbtid }));
        }
    }
}
