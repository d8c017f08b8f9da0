using Carpa.Net;

namespace CarpaServer.Bill.RetailBill.Proxy
{
    /// <summary>
    /// The page service of the client's LeoGain page.
    /// </summary>
    public class LeoGainServiceProxy : PageServiceProxy
    {
        public LeoGainServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.RetailBill.LeoGainService.ajax")
        {
        }

        /// <summary>
        /// The stored value left on the member card.
        /// </summary>
        public decimal GetVipCardCurSave(int cardId)
        {
            return base.Invoke<decimal>("GetVipCardCurSave", new Carpa.Collections.HashObject(new string[] { "cardId" }, new object[] { cardId }));
        }
    }
}
