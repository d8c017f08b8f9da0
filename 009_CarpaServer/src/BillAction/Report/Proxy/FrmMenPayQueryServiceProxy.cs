using Carpa.Net;

namespace CarpaServer.BillAction.Report.Proxy
{
    /// <summary>
    /// The page service of the client's FrmMenPayQuery page.
    /// </summary>
    public class FrmMenPayQueryServiceProxy : PageServiceProxy
    {
        public FrmMenPayQueryServiceProxy()
            : base("CarpaServer/CarpaServer.BillAction.Report.FrmMenPayQueryService.ajax")
        {
        }

        public System.Collections.IList QueryAtype(Carpa.Collections.IHashObject parmsx)
        {
            return base.Invoke<System.Collections.IList>("QueryAtype", new Carpa.Collections.HashObject(new string[] { "parmsx" }, new object[] { parmsx }));
        }
    }
}
