/*
 * Decides whether a tracked price may be used for a price entry on a sale or purchase bill. Each
 * method first checks that the handler's bill type is in the configured list. It then switches on
 * the configured tracking field and requires the matching tracked values of the entry to be
 * nonzero. A field value not covered by the switch yields false.
 */
using CarpaClient.Utils;
using Galbenia.Windows.Controls;
using System;
using System.Linq;



namespace CarpaClient.Vch.PriceRules
{
    public static class PriceRuleHandlerExtension
    {
        /// <summary>
        /// isStype picks the Stype-suffixed tracked values instead of the plain ones. Both switches
        /// check the same field cases in the same way.
        /// </summary>
        public static bool SaleBillCanUseTrackPrice(this PriceHandler handler, PriceEntry entry, bool isStype = false)
        {
            if (!PriceTrackConfig.NeedSalePriceTrackBillTypes.Contains(handler.UI.BillType)) return false;

            if (isStype)
            {
                switch (PriceTrackConfig.SalePriceTrackField)
                {
                    case PriceTrackConfig.PriceTrackPrice:
                        return entry.TrackPriceStype != 0;
                    case PriceTrackConfig.PriceTrackDiscount:
                        return entry.TrackDiscountStype != 0;
                    case PriceTrackConfig.PriceTrackPriceAndDiscount:
                        // Both values must be set. With TrackPriceStype 5 and TrackDiscountStype 0
                        // the result is false.
                        return entry.TrackPriceStype != 0 && entry.TrackDiscountStype != 0;
                    case PriceTrackConfig.PriceTrackDiscountPrice:
                        return entry.TrackDiscountPriceStype != 0;
                    case PriceTrackConfig.PriceTrackPUDT:
                        // The tax-price case also requires the handler's grid type to be BuyBill.
                        // Any other grid type gives false even when the tracked value is nonzero.
                        return handler.GridType == GridTypes.BuyBill && entry.TrackTaxPriceStype != 0;
                }
            }
            else
            {
                switch (PriceTrackConfig.SalePriceTrackField)
                {
                    case PriceTrackConfig.PriceTrackPrice:
                        return entry.TrackPrice != 0;
                    case PriceTrackConfig.PriceTrackDiscount:
                        return entry.TrackDiscount != 0;
                    case PriceTrackConfig.PriceTrackPriceAndDiscount:
                        return entry.TrackPrice != 0 && entry.TrackDiscount != 0;
                    case PriceTrackConfig.PriceTrackDiscountPrice:
                        return entry.TrackDiscountPrice != 0;
                    case PriceTrackConfig.PriceTrackPUDT:
                        return handler.GridType == GridTypes.BuyBill && entry.TrackTaxPrice != 0;
                }
            }
            // Reached when the configured field matches none of the cases.
            return false;
        }

        public static bool BuyBillCanUseTrackPrice(this PriceHandler handler, PriceEntry entry)
        {
            if (!PriceTrackConfig.NeedBuyPriceTrackBillTypes.Contains(handler.UI.BillType)) return false;
            // Beyond the bill-type check, at least one of these two limit flags must be on. With
            // both off, no tracked value is used.
            if (!Limit.LIMIT_NOCOSTPRICECHECK_PRICETRACKLIMIT && !Limit.LIMIT_CHECKCOSTPRICE) return false;
            switch (PriceTrackConfig.BuyPriceTrackField)
            {
                case PriceTrackConfig.PriceTrackPrice:
                    return entry.TrackPrice != 0;
                case PriceTrackConfig.PriceTrackDiscount:
                    return entry.TrackDiscount != 0;
                case PriceTrackConfig.PriceTrackDiscountPrice:
                    return entry.TrackDiscountPrice != 0;
                case PriceTrackConfig.PriceTrackPUDT:
                    return handler.GridType == GridTypes.BuyBill && entry.TrackTaxPrice != 0;
                case PriceTrackConfig.PriceTrackPriceAndDiscount:
                    // Requires both tracked price and tracked discount. For example, TrackPrice 12
                    // and TrackDiscount 0.9 give true, while a zero in either gives false.
                    return entry.TrackPrice != 0 && entry.TrackDiscount != 0;
            }
            return false;
        }
    }
}
