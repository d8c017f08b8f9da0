/*
 * Client proxy with one call, GetAssistCheckItems. It sends param under that key to base Invoke
 * and hands the IHashObject result to onSuccess; no direct-return form exists.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    public class AssistantAccountingCategorySelectorServiceProxy : PageServiceProxy
    {
        public AssistantAccountingCategorySelectorServiceProxy() : base("CarpaServer/CarpaServer.Base.AssistantAccountingCategorySelectorService.ajax")
        {
        }

        public void GetAssistCheckItems(IHashObject param, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            base.Invoke<IHashObject>("GetAssistCheckItems", new HashObject(new string[] {"param"}, new object[] { param }), onSuccess);
        }
    }
}
