using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Custom.Proxy
{
    /// <summary>
    /// The page service of the client's CustomBaseInfo page.
    /// </summary>
    public class CustomBaseInfoServiceProxy : PageServiceProxy
    {
        public CustomBaseInfoServiceProxy()
            : base("CarpaServer/CarpaServer.Custom.CustomBaseInfoService.ajax")
        {
        }

        public void UpdateBaseInfoFieldVisible(IHashObject data, string field, WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("UpdateBaseInfoFieldVisible", new HashObject(new string[] { "data", "field" }, new object[] { data, field }), onSuccess);
        }

        public void GetCustomBaseInfoSource(IHashObject pageParams, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            base.Invoke<IList>("GetCustomBaseInfoSource", new HashObject(new string[] { "pageParams" }, new object[] { pageParams }), onSuccess);
        }

        public void ClearBsfData(int groupid, string mode, WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("ClearBsfData", new HashObject(new string[] { "groupid", "mode" }, new object[] { groupid, mode }), onSuccess);
        }

        public void CleanBaseInfoCache(WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("CleanBaseInfoCache", new HashObject(), onSuccess);
        }

        /// <summary>Whether the custom base-data type selfBtId still exists (neither deleted nor disabled).</summary>
        public bool IsExistBaseType(int selfBtId)
        {
            return base.Invoke<bool>("IsExistBaseType", new HashObject(new string[] { "selfBtId" }, new object[] { selfBtId }));
        }
    }
}
