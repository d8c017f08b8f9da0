/*
 * Applies the recent purchase price to a goods line when recent-price tracking is switched on.
 * PreCompute takes the recent appraisal price for BUY_PLAN and SALE_PLAN bills and the plain
 * recent price otherwise, then runs the base pre-step. Compute skips the line when that price is
 * zero, the bill type is excluded, or tracking is off. Otherwise it converts the price by the rate
 * into the field that matches the grid type, runs the dependent recalculation and records the
 * price source.
 */
using System.Collections.Generic;
using Carpa.Collections;
using CarpaServer.Common.Proxy;
using CarpaClient.Utils;

namespace CarpaClient.Vch.PriceRules.Buy
{
    public class BuyRecPriceHandler : BuyPriceHandler
    {
        decimal rp;
        List<BillType> exc;

        protected virtual bool AllowUseRecPriceTrack
        {
            get { return PriceTrackConfig.RecentlyPriceTrack == 1; }
        }

        protected decimal RecPrice
        {
            get => rp;
            set => rp = value;
        }

        protected List<BillType> ExcludedBillTypes
        {
            get => exc;
            set => exc = value;
        }

        public BuyRecPriceHandler( GoodsBillUI ui, GridCalcRunnerNew computeHandler ) : base( ui, computeHandler )
        {
            Name = "采购最近价跟踪";
            // CM_REPAIR bills never get the tracked price; subclasses can replace this list.
            ExcludedBillTypes =
                new List<BillType>
                {
                    BillType.CM_REPAIR
                };
        }

        protected override void PreCompute( IHashObject ptypeInfo, IHashObject priceInfo )
        {
            // This must run before Compute, which reads RecPrice.
            RecPrice = UI.BillType == BillType.BUY_PLAN || UI.BillType == BillType.SALE_PLAN
                           ? PriceEntry.RecAppraisalPrice
                           : PriceEntry.RecPrice;
            base.PreCompute( ptypeInfo, priceInfo );
        }

        protected override void Compute( IHashObject ptypeInfo, IHashObject priceInfo )
        {
            int gridType = GridType;
            if( RecPrice == 0 || ExcludedBillTypes.Contains( UI.BillType ) || !AllowUseRecPriceTrack )
                return;
            // The line is marked handled only after every skip condition has passed.
            IsHandled = true;
            // Grid types 1 and 3 take the value as the sale price; every other type first resets
            // the previous price and then sets the discount price.
            if( gridType == 1 ||
                gridType == 3 )
            {
                ptypeInfo[ "curmsaleprice" ] = PriceHandler.CurrencyRateConverter.GetOriginalMoney( RecPrice, Rate );
                ComputeHandler.CurmSalePriceChange( ptypeInfo );
            } else
            {
                InitlizePtypePrePrice( ptypeInfo );
                ptypeInfo[ "curmdiscountprice" ] = PriceHandler.CurrencyRateConverter.GetOriginalMoney( RecPrice, Rate );
                ComputeHandler.CurmDiscountPriceChange( ptypeInfo );
            }
            ptypeInfo[ "pricesource" ] = "最近价跟踪";
        }
    }
}
