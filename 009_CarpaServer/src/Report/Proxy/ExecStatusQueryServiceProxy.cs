using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's ExecStatusQuery page.
    /// </summary>
    public class ExecStatusQueryServiceProxy : PageServiceProxy
    {
        public ExecStatusQueryServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ExecStatusQueryService.ajax")
        {
        }

        public void GetInitialAmount(string formName, int vchcode, Carpa.Net.WebServiceSucceedEventHandler<double> onSuccess)
        {
            base.Invoke<double>("GetInitialAmount", new Carpa.Collections.HashObject(new string[] { "formName", "vchcode" }, new object[] { formName, vchcode }), onSuccess);
        }
    }
}
