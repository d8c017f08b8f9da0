using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's AuditList page.
    /// </summary>
    public class AuditListServiceProxy : PageServiceProxy
    {
        public AuditListServiceProxy()
            : base("CarpaServer/CarpaServer.Other.AuditListService.ajax")
        {
        }

        public void GetBillDraft(int vchcode, int vchtype, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("GetBillDraft", new Carpa.Collections.HashObject(new string[] { "vchcode", "vchtype" }, new object[] { vchcode, vchtype }), onSuccess);
        }

        public void GetHistoryLisr(string userID, string etypeid, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetHistoryLisr", new Carpa.Collections.HashObject(new string[] { "userID", "etypeid" }, new object[] { userID, etypeid }), onSuccess);
        }

        public void GetMessageCount(Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("GetMessageCount", new Carpa.Collections.HashObject(), onSuccess);
        }

        public void GetNewMessage(Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetNewMessage", new Carpa.Collections.HashObject(), onSuccess);
        }

        public void GetUserList(Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetUserList", new Carpa.Collections.HashObject(), onSuccess);
        }
    }
}
