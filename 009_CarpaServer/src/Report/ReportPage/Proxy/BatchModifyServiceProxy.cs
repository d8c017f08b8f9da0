using Carpa.Net;

namespace CarpaServer.Report.ReportPage.Proxy
{
    /// <summary>
    /// The page service of the client's BatchModify page.
    /// </summary>
    public class BatchModifyServiceProxy : PageServiceProxy
    {
        public BatchModifyServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ReportPage.BatchModifyService.ajax")
        {
        }

        public void BatchModify(Carpa.Collections.IHashObject param)
        {
            base.Invoke("BatchModify", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
        }
    }
}
