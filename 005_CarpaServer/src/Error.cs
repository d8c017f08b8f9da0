/*
 * Writes a red apology message with the current server time into the response, then ends the
 * response.
 */
using System;
using Galbenia.Web.Script;

namespace CarpaServer
{
    public class Error : BinaryContent
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Response.Write(string.Format("<div style='color:red'>服务器好象发生了一个微小的错误，请重试。</div><br>\r\n"+
                "如果问题仍然存在，请联系公司客服，并请告知出错时间：{0}。<br>\r\n" +
                "我们为由此给您带来不便深感抱歉。", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
            End();
        }        
    }
}
