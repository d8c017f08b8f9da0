using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's ModifyFieldDefine page.
    /// </summary>
    public class ModifyFieldDefineServiceProxy : PageServiceProxy
    {
        public ModifyFieldDefineServiceProxy()
            : base("CarpaServer/CarpaServer.Other.ModifyFieldDefineService.ajax")
        {
        }

        public void ClearVsfData(Carpa.Collections.IHashObject selectedItem, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("ClearVsfData", new Carpa.Collections.HashObject(new string[] { "selectedItem" }, new object[] { selectedItem }), onSuccess);
        }

        public void GetBusinessParams(string arg0, string controlname, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetBusinessParams", new Carpa.Collections.HashObject(new string[] { "arg0", "controlname" }, new object[] { arg0, controlname }), onSuccess);
        }

        public void InsertConfig(Carpa.Collections.IHashObject hashObject)
        {
            base.Invoke("InsertConfig", new Carpa.Collections.HashObject(new string[] { "hashObject" }, new object[] { hashObject }));
        }

        public void SaveFieldDefine(Carpa.Collections.IHashObject selectedItem, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("SaveFieldDefine", new Carpa.Collections.HashObject(new string[] { "selectedItem" }, new object[] { selectedItem }), onSuccess);
        }

        public void SaveMatchBaseInfoConfig(Carpa.Collections.IHashObject selectedItem, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("SaveMatchBaseInfoConfig", new Carpa.Collections.HashObject(new string[] { "selectedItem" }, new object[] { selectedItem }), onSuccess);
        }
    }
}
