using Carpa.Net;

namespace CarpaServer.Bill.Proxy
{
    /// <summary>
    /// The page service of the client's ProfitBillPage page.
    /// </summary>
    public class ProfitBillPageServiceProxy : PageServiceProxy
    {
        public ProfitBillPageServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.ProfitBillPageService.ajax")
        {
        }

        /// <summary>
        /// The unit's receivable and payable totals.
        /// </summary>
        public void GetArAp(string btypeid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("GetArAp", new Carpa.Collections.HashObject(new string[] { "btypeid" }, new object[] { btypeid }), onSuccess);
        }

        /// <summary>
        /// The records cached for a source bill when the profit was calculated.
        /// </summary>
        public System.Collections.IList LoadProfitCalcRecord(Carpa.Collections.IHashObject detail)
        {
            return base.Invoke<System.Collections.IList>("LoadProfitCalcRecord", new Carpa.Collections.HashObject(new string[] { "detail" }, new object[] { detail }));
        }

        /// <summary>
        /// Calculates the profit of the unit's bills in the date range.
        /// </summary>
        public void ProfitCalc(int vchtype, string btypeid, string begindate, string enddate, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("ProfitCalc", new Carpa.Collections.HashObject(new string[] { "vchtype", "btypeid", "begindate", "enddate" }, new object[] { vchtype, btypeid, begindate, enddate }), onSuccess);
        }

        /// <summary>
        /// The details of one calculated row.
        /// </summary>
        public System.Collections.IList ProfitCalcDetails(Carpa.Collections.IHashObject detail)
        {
            return base.Invoke<System.Collections.IList>("ProfitCalcDetails", new Carpa.Collections.HashObject(new string[] { "detail" }, new object[] { detail }));
        }
    }
}
