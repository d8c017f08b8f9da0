using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Custom.Proxy
{
    /// <summary>
    /// The page service of the client's CustomBaseInfoDesign page.
    /// </summary>
    public class CustomBaseInfoDesignServiceProxy : PageServiceProxy
    {
        public CustomBaseInfoDesignServiceProxy()
            : base("CarpaServer/CarpaServer.Custom.CustomBaseInfoDesignService.ajax")
        {
        }

        public bool CheckCaptionExist(int groupid, string caption)
        {
            return base.Invoke<bool>("CheckCaptionExist", new HashObject(new string[] { "groupid", "caption" }, new object[] { groupid, caption }));
        }

        public void ClearBsfData(string controlName, string mode, WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("ClearBsfData", new HashObject(new string[] { "controlName", "mode" }, new object[] { controlName, mode }), onSuccess);
        }

        public void SaveBaseInfoCustomFields(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("SaveBaseInfoCustomFields", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }
    }
}
