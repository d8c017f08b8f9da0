using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's GoodsWarnQueryUnit page.
    /// </summary>
    public class GoodsWarnQueryUnitServiceProxy : PageServiceProxy
    {
        public GoodsWarnQueryUnitServiceProxy()
            : base("CarpaServer/CarpaServer.Report.GoodsWarnQueryUnitService.ajax")
        {
        }

        /// <summary>
        /// Whether any product reaches the stock limit that the query asks for (param: ktypeid, nifup, operator, ...).
        /// </summary>
        public bool IsHasDate(Carpa.Collections.IHashObject param)
        {
            return base.Invoke<bool>("IsHasDate", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
        }
    }
}
