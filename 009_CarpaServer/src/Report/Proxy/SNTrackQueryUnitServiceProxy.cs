using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's SNTrackQueryUnit page.
    /// </summary>
    public class SNTrackQueryUnitServiceProxy : PageServiceProxy
    {
        public SNTrackQueryUnitServiceProxy()
            : base("CarpaServer/CarpaServer.Report.SNTrackQueryUnitService.ajax")
        {
        }

        public void DelSnTrace(Carpa.Collections.IHashObject result, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("DelSnTrace", new Carpa.Collections.HashObject(new string[] { "result" }, new object[] { result }), onSuccess);
        }
    }
}
