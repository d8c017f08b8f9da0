using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// The page service of the client's DDSendHistory page.
    /// </summary>
    public class DDSendHistoryServiceProxy : PageServiceProxy
    {
        public DDSendHistoryServiceProxy()
            : base("CarpaServer/CarpaServer.Base.DDSendHistoryService.ajax")
        {
        }

        public void DeleteSendHistory(object date, string mode, string msgType)
        {
            base.Invoke("DeleteSendHistory", new Carpa.Collections.HashObject(new string[] { "date", "mode", "msgType" }, new object[] { date, mode, msgType }));
        }
    }
}
