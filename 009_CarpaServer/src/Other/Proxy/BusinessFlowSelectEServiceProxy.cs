using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's BusinessFlowSelectE page.
    /// </summary>
    public class BusinessFlowSelectEServiceProxy : PageServiceProxy
    {
        public BusinessFlowSelectEServiceProxy()
            : base("CarpaServer/CarpaServer.Other.BusinessFlowSelectEService.ajax")
        {
        }

        public void GetEtypeInfo(string etypeid, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetEtypeInfo", new Carpa.Collections.HashObject(new string[] { "etypeid" }, new object[] { etypeid }), onSuccess);
        }
    }
}
