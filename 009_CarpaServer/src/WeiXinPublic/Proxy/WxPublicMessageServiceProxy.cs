using Carpa.Net;

namespace CarpaServer.WeiXinPublic.Proxy
{
    /// <summary>
    /// The page service of the client's WxPublicMessage page.
    /// </summary>
    public class WxPublicMessageServiceProxy : PageServiceProxy
    {
        public WxPublicMessageServiceProxy()
            : base("CarpaServer/CarpaServer.WeiXinPublic.WxPublicMessageService.ajax")
        {
        }

        public void GetWxSendMessageData(Carpa.Collections.IHashObject pars, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetWxSendMessageData", new Carpa.Collections.HashObject(new string[] { "pars" }, new object[] { pars }), onSuccess);
        }

        public void SendTemplateMessage(string wxOpenid, string cardNo, Carpa.Collections.IHashObject dataObject)
        {
            base.Invoke("SendTemplateMessage", new Carpa.Collections.HashObject(new string[] { "wxOpenid", "cardNo", "dataObject" }, new object[] { wxOpenid, cardNo, dataObject }));
        }

        public void SendTemplateMessageList(Carpa.Collections.IHashObjectList lists)
        {
            base.Invoke("SendTemplateMessageList", new Carpa.Collections.HashObject(new string[] { "lists" }, new object[] { lists }));
        }

        public void SendWxVipBirthDay(Carpa.Collections.IHashObject pars, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("SendWxVipBirthDay", new Carpa.Collections.HashObject(new string[] { "pars" }, new object[] { pars }), onSuccess);
        }
    }
}
