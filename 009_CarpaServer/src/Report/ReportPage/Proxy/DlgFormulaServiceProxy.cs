using Carpa.Net;

namespace CarpaServer.Report.ReportPage.Proxy
{
    /// <summary>
    /// The page service of the client's DlgFormula page.
    /// </summary>
    public class DlgFormulaServiceProxy : PageServiceProxy
    {
        public DlgFormulaServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ReportPage.DlgFormulaService.ajax")
        {
        }

        /// <summary>
        /// Runs the formula's test statement; a negative answer means it failed.
        /// </summary>
        public int ExecSql(string strsql)
        {
            return Invoke<int>("ExecSql", new[] { "strsql" }, new object[] { strsql });
        }
    }
}
