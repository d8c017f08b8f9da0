using Carpa.Net;

namespace CarpaServer.Bill.OtherBill.Proxy
{
    /// <summary>
    /// The page service of the client's BillPosGiftPromoOld page (the earlier POS gift promotion bill),
    /// written from BillPosGiftPromoOldAction's calls: those of the gift page (BillPosGiftPromoServiceProxy),
    /// with the condition lines saved one at a time.
    /// </summary>
    public class BillPosGiftPromoOldServiceProxy : BillPosGiftPromoServiceProxy
    {
        public BillPosGiftPromoOldServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.OtherBill.BillPosGiftPromoOldService.ajax")
        {
        }

        /// <summary>
        /// Saves a condition line of a bill: its dlyorder, negative when it cannot.
        /// </summary>
        public int SavePosGiftCondPromoDly(Carpa.Collections.IHashObject param)
        {
            return base.Invoke<int>("SavePosGiftCondPromoDly", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
        }
    }
}
