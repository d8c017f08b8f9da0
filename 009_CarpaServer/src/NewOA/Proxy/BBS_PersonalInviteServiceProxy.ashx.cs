/*
 * Proxy with a single call, MessageAdd, which sends the receiver type ID and the content under
 * matching keys. It reports completion through an untyped callback.
 */
using Carpa.Net;

namespace CarpaServer.NewOA.Proxy
{
    public class BBS_PersonalInviteServiceProxy : PageServiceProxy
    {
        public BBS_PersonalInviteServiceProxy()
            : base("CarpaServer/CarpaServer.NewOA.BBS_PersonalInviteService.ajax")
        {
        }

        public void MessageAdd(string ReceiverTypeID, string content, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("MessageAdd", new Carpa.Collections.HashObject(new string[] { "ReceiverTypeID", "content" }, new object[] { ReceiverTypeID, content }), onSuccess);
        }
    }
}
