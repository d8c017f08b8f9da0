using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's GoodsPrePriceManagement page.
    /// </summary>
    public class GoodsPrePriceManagementServiceProxy : PageServiceProxy
    {
        public GoodsPrePriceManagementServiceProxy()
            : base("CarpaServer/CarpaServer.Report.GoodsPrePriceManagementService.ajax")
        {
        }

        /// <summary>
        /// Notes one chosen product under the page's guid in the temporary table that the report reads.
        /// </summary>
        public void InsertSaveTmptab(string fguid, string ptypeid)
        {
            base.Invoke("InsertSaveTmptab", new Carpa.Collections.HashObject(new string[] { "fguid", "ptypeid" }, new object[] { fguid, ptypeid }));
        }
    }
}
