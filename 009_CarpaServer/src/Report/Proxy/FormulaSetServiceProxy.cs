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

        public string GetPriceType(string priceTypeId)
        {
            return base.Invoke<string>("GetPriceType", new Carpa.Collections.HashObject(new string[] { "priceTypeId" }, new object[] { priceTypeId }));
        }

        public string SelectMaxDate()
        {
            return base.Invoke<string>("SelectMaxDate", new Carpa.Collections.HashObject());
        }
    }
}
