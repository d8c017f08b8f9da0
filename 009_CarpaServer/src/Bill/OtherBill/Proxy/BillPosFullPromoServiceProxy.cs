using Carpa.Net;

namespace CarpaServer.Bill.OtherBill.Proxy
{
    /// <summary>
    /// The page service of the client's BillPosFullPromo page (the POS full-purchase promotion bills),
    /// written from BillPosFullPromoAction's calls: the audit, browse and check calls it shares with
    /// the gift page (BillPosGiftPromoServiceProxy), and its own lines and tiers.
    /// </summary>
    public class BillPosFullPromoServiceProxy : BillPosGiftPromoServiceProxy
    {
        public BillPosFullPromoServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.OtherBill.BillPosFullPromoService.ajax")
        {
        }

        /// <summary>
        /// Saves the goods lines of a bill in one call (vchcode, promo, promopattern, datalist): the error text, empty when they are saved.
        /// </summary>
        public string SavePosFullPromoDlyMulti(Carpa.Collections.IHashObject param)
        {
            return base.Invoke<string>("SavePosFullPromoDlyMulti", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
        }

        /// <summary>
        /// Saves a tier of a bill (ColRowNo, PresetValue, UseValue): the error text, empty when it is saved.
        /// </summary>
        public string SavePosPromoMESZ(Carpa.Collections.IHashObject param)
        {
            return base.Invoke<string>("SavePosPromoMESZ", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
        }

        /// <summary>
        /// The goods lines of a bill (vchcode).
        /// </summary>
        public System.Collections.IList LoadPosFullPromoDly(Carpa.Collections.IHashObject param)
        {
            return base.Invoke<System.Collections.IList>("LoadPosFullPromoDly", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
        }

        /// <summary>
        /// The tiers of a bill (Vchcode).
        /// </summary>
        public System.Collections.IList LoadPosPromoMESZDly(Carpa.Collections.IHashObject param)
        {
            return base.Invoke<System.Collections.IList>("LoadPosPromoMESZDly", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
        }
    }
}
