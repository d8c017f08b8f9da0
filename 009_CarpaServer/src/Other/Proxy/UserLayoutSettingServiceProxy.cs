using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's UserLayoutSetting page.
    /// </summary>
    public class UserLayoutSettingServiceProxy : PageServiceProxy
    {
        public UserLayoutSettingServiceProxy()
            : base("CarpaServer/CarpaServer.Other.UserLayoutSettingService.ajax")
        {
        }

        public void DeleteDisplayHeader(string controlname, string arg1, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("DeleteDisplayHeader", new Carpa.Collections.HashObject(new string[] { "controlname", "arg1" }, new object[] { controlname, arg1 }), onSuccess);
        }

        public void GetDisplayItems(int arg0, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetDisplayItems", new Carpa.Collections.HashObject(new string[] { "arg0" }, new object[] { arg0 }), onSuccess);
        }

        public Carpa.Collections.IHashObject GetMatchConfigItemData(int arg0, string controlname)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("GetMatchConfigItemData", new Carpa.Collections.HashObject(new string[] { "arg0", "controlname" }, new object[] { arg0, controlname }));
        }

        public void SaveVisible(System.Collections.IList source, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("SaveVisible", new Carpa.Collections.HashObject(new string[] { "source" }, new object[] { source }), onSuccess);
        }
    }
}
