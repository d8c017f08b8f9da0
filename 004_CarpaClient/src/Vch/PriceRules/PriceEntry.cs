/*
 * Turns one product's price record, a keyed hash object, into typed price, discount and unit-rate
 * properties. The constructor reads each key with a fallback for when it is absent, then passes
 * the value through ToPrice, ToDiscount or ToTranslateRate, so the properties hold processed
 * values rather than raw ones. The constructor also writes back into the record it is given: an
 * empty or missing pricetracksource entry is set to 0 there before it is read.
 */
namespace CarpaClient.Vch.PriceRules
{
    using CarpaClient.Utils;
    using Carpa.Collections;

    public class PriceEntry
    {
        /// <summary>
        /// The constructor does not assign this, so it stays false unless a caller sets it;
        /// PrePrice likewise stays 0.
        /// </summary>
        public bool IsVirtualPrePrice { get; set; }

        public decimal BuyDefaultRate { get; set; }

        public decimal SaleDefaultRate { get; set; }

        public bool IsUnitSwitch { get; set; }

        public decimal SaleMunitRate { get; set; }

        public decimal BuyMunitRate { get; set; }

        public int MUnitID { get; set; }

        public bool IsCombinationProduct { get; set; }
        public decimal CombinationPrice { get; set; }

        public decimal PrePrice { get; set; }

        public decimal TrackDiscount { get; set; }

        public decimal TrackDiscountPrice { get; set; }

        public decimal TrackPrice { get; set; }

        public decimal TrackTax { get; set; }

        public decimal TrackTaxPrice { get; set; }

        /// <summary>
        /// The Stype properties mirror the Track ones but are read from the same keys with stype
        /// appended.
        /// </summary>
        public decimal TrackDiscountStype { get; set; }

        public decimal TrackDiscountPriceStype { get; set; }

        public decimal TrackPriceStype { get; set; }

        public decimal TrackTaxStype { get; set; }

        public decimal TrackTaxPriceStype { get; set; }

        public int TrackSource { get; set; }

        public decimal PromotePrice { get; set; }

        public decimal VipPrice { get; set; }

        public decimal VipDiscount { get; set; }



        public decimal RecPrice { get; set; }
        /// <summary>
        /// Key names differ from property names here: RecPrice reads styperecprice, this one reads
        /// amgrecstypebuyprice, and the sale variants read styperecsaleprice and
        /// amgrecstypesaleprice.
        /// </summary>
        public decimal AmgStypeRecPrice { get; set; }
        public decimal RecAppraisalPrice { get; set; }
        public decimal AmgStypeRecSalePrice { get; set; }
        public decimal RecSendPrice { get; set; }
        public decimal RecSalePrice { get; set; }

        /// <summary>
        /// Track and VIP discounts go through ToDiscount, while every tax and price field,
        /// including TrackTax, goes through ToPrice.
        /// </summary>
        public PriceEntry(IHashObject priceInfo)
        {
            this.TrackDiscount = priceInfo.GetValue<decimal>("discounttrack", 0).ToDiscount();
            this.TrackDiscountPrice = priceInfo.GetValue<decimal>("discountpricetrack", 0).ToPrice();
            this.TrackPrice = priceInfo.GetValue<decimal>("pricetrack", 0).ToPrice();
            this.TrackTax = priceInfo.GetValue<decimal>("taxtrack", 0).ToPrice();
            this.TrackTaxPrice = priceInfo.GetValue<decimal>("taxpricetrack", 0).ToPrice();

            this.TrackDiscountStype = priceInfo.GetValue<decimal>("discounttrackstype", 0).ToDiscount();
            this.TrackDiscountPriceStype = priceInfo.GetValue<decimal>("discountpricetrackstype", 0).ToPrice();
            this.TrackPriceStype = priceInfo.GetValue<decimal>("pricetrackstype", 0).ToPrice();
            this.TrackTaxStype = priceInfo.GetValue<decimal>("taxtrackstype", 0).ToPrice();
            this.TrackTaxPriceStype = priceInfo.GetValue<decimal>("taxpricetrackstype", 0).ToPrice();

            this.PromotePrice = priceInfo.GetValue<decimal>("promoteprice", 0).ToPrice();
            this.VipPrice = priceInfo.GetValue<decimal>("vipprice", 0).ToPrice();
            this.VipDiscount = priceInfo.GetValue<decimal>("vipdiscount", 0).ToDiscount();
            this.RecPrice = priceInfo.GetValue<decimal>("styperecprice", 0).ToPrice();
            this.AmgStypeRecPrice = priceInfo.GetValue<decimal>("amgrecstypebuyprice", 0).ToPrice();
            this.RecSalePrice = priceInfo.GetValue<decimal>("styperecsaleprice", 0).ToPrice();
            this.AmgStypeRecSalePrice = priceInfo.GetValue<decimal>("amgrecstypesaleprice", 0).ToPrice();
            this.RecSendPrice = priceInfo.GetValue<decimal>("recsendprice", 0).ToPrice();
            this.RecAppraisalPrice = priceInfo.GetValue<decimal>("recappraisalprice", 0).ToPrice();
            this.CombinationPrice = priceInfo.GetValue<decimal>("combinationprice", 0).ToPrice();

            // Unit rates fall back to 1 but the default rates below fall back to 0, so an empty
            // record feeds 1 for SaleMunitRate and 0 for SaleDefaultRate into ToTranslateRate.
            this.SaleMunitRate = priceInfo.GetValue<decimal>("salemunitrate", 1).ToTranslateRate();
            this.BuyMunitRate = priceInfo.GetValue<decimal>("buymunitrate", 1).ToTranslateRate();
            // A record with no munitid entry yields -1 here.
            this.MUnitID = priceInfo.GetValue<int>("munitid", -1);
            this.IsUnitSwitch = priceInfo.GetValue<bool>("isunitswitch", false);

            this.SaleDefaultRate = priceInfo.GetValue<decimal>("saledefaultrate", 0).ToTranslateRate();
            this.BuyDefaultRate = priceInfo.GetValue<decimal>("buydefaultrate", 0).ToTranslateRate();

            // Only the exact value 1 counts as a combination product; 0, 2 or a missing key all
            // give false.
            this.IsCombinationProduct = priceInfo.GetValue<int>("iscombinationproduct", 0) == 1;

            // An empty or missing source is replaced with 0 in the caller's record, so any code
            // that reads priceInfo afterwards also sees 0.
            if (string.IsNullOrEmpty(priceInfo.GetValue<string>("pricetracksource", string.Empty)))
                priceInfo["pricetracksource"] = 0;
            this.TrackSource = priceInfo.GetValue<int>("pricetracksource", 0);
        }

    }
}
