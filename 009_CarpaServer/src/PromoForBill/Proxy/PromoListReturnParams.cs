/*
 * Holds two values, a PromoType and a decimal index ID, each behind a property that reads and
 * writes its private backing field with no checks.
 */
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Common;
using CarpaServer.Common.Proxy;

namespace CarpaServer.PromoForBill.Proxy
{
    public class PromoListReturnParams
    {
        private PromoType _SelectorPromoType;
        public PromoType SelectorPromoType
        {
            get
            {
                return this._SelectorPromoType;
            }
            set
            {
                this._SelectorPromoType = value;
            }
        }

        /// <summary>
        /// Stays 0 until the setter runs; decimal keeps the ID exact.
        /// </summary>
        private decimal _SelectorPromoIndexID;
        public decimal SelectorPromoIndexID
        {
            get
            {
                return this._SelectorPromoIndexID;
            }
            set
            {
                this._SelectorPromoIndexID = value;
            }
        }
    }
}
