using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy of the page service CarpaServer.Base.DDCallBoardService, as the client page that uses it calls it.
    /// </summary>
    public class DDCallBoardServiceProxy : PageServiceProxy
    {
        public DDCallBoardServiceProxy() : base("CarpaServer/CarpaServer.Base.DDCallBoardService.ajax") { }

        public IList GetDDEtype()
        {
            return Invoke<IList>("GetDDEtype", new HashObject());
        }

        public int GetDDMessageID()
        {
            return Invoke<int>("GetDDMessageID", new HashObject());
        }

        public void SaveDDMessageRecord(IHashObject data)
        {
            Invoke("SaveDDMessageRecord", new HashObject(new string[] {"data"}, data));
        }

        public void SendMessage(string tel, string message, string id, string dbname)
        {
            Invoke("SendMessage", new HashObject(new string[] {"tel", "message", "id", "dbname"}, new object[] {tel, message, id, dbname}));
        }

        public void DDSendMessage(IHashObject data, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("DDSendMessage", new HashObject(new string[] {"data"}, data), onSuccess);
        }
    }
}
