using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Tc.Proxy
{
    /// <summary>
    /// The page service of the client's TcBasePage page.
    /// </summary>
    public class TcBasePageServiceProxy : PageServiceProxy
    {
        public TcBasePageServiceProxy()
            : base("CarpaServer/CarpaServer.Tc.TcBasePageService.ajax")
        {
        }

        public string GetSelfBtName(string selfbtid)
        {
            return base.Invoke<string>("GetSelfBtName", new HashObject(new string[] { "selfbtid" }, new object[] { selfbtid }));
        }

        public IHashObject EnterPressQuery(IHashObject pageParams)
        {
            return base.Invoke<IHashObject>("EnterPressQuery", new HashObject(new string[] { "pageParams" }, new object[] { pageParams }));
        }

        public void GetBasePath(string typeid, string type, WebServiceSucceedEventHandler<string> onSuccess)
        {
            base.Invoke<string>("GetBasePath", new HashObject(new string[] { "typeid", "type" }, new object[] { typeid, type }), onSuccess);
        }

        public IList GetPtypeAll(IHashObject pageParams)
        {
            return base.Invoke<IList>("GetPtypeAll", new HashObject(new string[] { "pageParams" }, new object[] { pageParams }));
        }

        public string GetBarcodeUnitOne(string ptypeid, int ucode, string kwtypeid)
        {
            return base.Invoke<string>("GetBarcodeUnitOne", new HashObject(new string[] { "ptypeid", "ucode", "kwtypeid" }, new object[] { ptypeid, ucode, kwtypeid }));
        }

        public void QueryAll(IHashObject data, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            base.Invoke<IList>("QueryAll", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        public string GetReplaceTypeid(string ptypeid)
        {
            return base.Invoke<string>("GetReplaceTypeid", new HashObject(new string[] { "ptypeid" }, new object[] { ptypeid }));
        }

        public IHashObject GetParentSite(IHashObject pageParams)
        {
            return base.Invoke<IHashObject>("GetParentSite", new HashObject(new string[] { "pageParams" }, new object[] { pageParams }));
        }
    }
}
