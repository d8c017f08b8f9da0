// Written for WxTemplateMessageSetAction after DDMessageSetServiceProxy (its twin's: load and save the message templates), with the template id each WeChat template message is sent under (WxPublicMessageCommon reads templateid with the message).
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.WeiXinPublic.Proxy
{
    /// <summary>
    /// The page service of the client's WxTemplateMessageSet page.
    /// </summary>
    public class WxTemplateMessageSetServiceProxy : PageServiceProxy
    {
        public WxTemplateMessageSetServiceProxy() : base("CarpaServer/CarpaServer.WeiXinPublic.WxTemplateMessageSetService.ajax") { }

        public IList LoadWxMessageSet()
        {
            return Invoke<IList>("LoadWxMessageSet", new HashObject());
        }

        public void SaveWxMessageSet(int isset, string message, int id, string templateid)
        {
            Invoke("SaveWxMessageSet", new HashObject(new string[] {"isset", "message", "id", "templateid"}, new object[] {isset, message, id, templateid}));
        }

        /// <summary>
        /// The items of the public account's template with this id.
        /// </summary>
        public IList LoadTemplate(string templateid)
        {
            return Invoke<IList>("LoadTemplate", new HashObject(new string[] {"templateid"}, new object[] {templateid}));
        }
    }
}
