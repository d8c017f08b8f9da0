using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's FormulaSet page.
    /// </summary>
    public class FormulaSetServiceProxy : PageServiceProxy
    {
        public FormulaSetServiceProxy()
            : base("CarpaServer/CarpaServer.Report.FormulaSetService.ajax")
        {
        }
    }
}
