/*
 * Fills a goods row's price from the recent sale or send price as one price rule. PreCompute
 * chooses the recent send price for Send and Send_Retail bills and the recent sale price
 * otherwise, storing it in RecPrice. Compute reads that value, converts it with Rate and writes it
 * to the sale price or discount price field according to GridType. It then runs the matching
 * recalculation, marks the row's price source and sets IsHandled. Because only PreCompute sets
 * RecPrice, Compute uses whatever value the last PreCompute call left.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using CarpaClient.Utils;

namespace CarpaClient.Vch.PriceRules.Sale {
    public class SaleRecPriceHandler : SalePriceHandler {
        /// <summary>
        /// True only when the SaleRecentlyPriceTrack setting equals 1; being virtual, a subclass
        /// can change this condition.
        /// </summary>
        protected virtual bool AllowUseSaleRecPriceTrack { get { return PriceTrackConfig.SaleRecentlyPriceTrack == 1; } }

        private decimal _recPrice;
        protected decimal RecPrice { get { return _recPrice; } set { _recPrice = value; } }

        List<CarpaServer.Common.Proxy.BillType> _excludedBillTypes;
        protected List<CarpaServer.Common.Proxy.BillType> ExcludedBillTypes { get { return _excludedBillTypes; } set { _excludedBillTypes = value; } }

        public SaleRecPriceHandler(GoodsBillUI ui, GridCalcRunnerNew computerHandler)
            : base(ui, computerHandler) {
            Name = "最近价格";
            // OutSale, QpSale and DirectSale bills are listed here so that Compute skips them
            // entirely.
            ExcludedBillTypes = new List<CarpaServer.Common.Proxy.BillType> { CarpaServer.Common.Proxy.BillType.OutSale, CarpaServer.Common.Proxy.BillType.QpSale, CarpaServer.Common.Proxy.BillType.DirectSale };
        }

        protected override void PreCompute(Carpa.Collections.IHashObject ptypeInfo, Carpa.Collections.IHashObject priceInfo) {
            base.PreCompute(ptypeInfo, priceInfo);
            RecPrice = (UI.BillType == CarpaServer.Common.Proxy.BillType.Send || UI.BillType == CarpaServer.Common.Proxy.BillType.Send_Retail) ? PriceEntry.RecSendPrice : PriceEntry.RecSalePrice;
        }

        protected override void Compute(IHashObject ptypeInfo, IHashObject priceInfo) {
            // A zero recent price, tracking switched off, or an excluded bill type returns before
            // IsHandled is set, leaving the row unchanged.
            if (RecPrice == 0 || !AllowUseSaleRecPriceTrack || ExcludedBillTypes.Contains(UI.BillType)) return;

            IsHandled = true;
            // Grid types 1 and 3 set curmsaleprice. Every other grid type first calls
            // InitlizePtypePrePrice and then sets curmdiscountprice.
            switch (GridType) {
                case 1:
                case 3:
                    ptypeInfo["curmsaleprice"] = PriceHandler.CurrencyRateConverter.GetOriginalMoney(RecPrice, Rate);
                    ComputeHandler.CurmSalePriceChange(ptypeInfo);
                    break;
                default:
                    InitlizePtypePrePrice(ptypeInfo);
                    ptypeInfo["curmdiscountprice"] = PriceHandler.CurrencyRateConverter.GetOriginalMoney(RecPrice, Rate);
                    ComputeHandler.CurmDiscountPriceChange(ptypeInfo);
                    break;
            }
            // Set after either branch, so every row this rule handles carries the same price
            // source marker.
            ptypeInfo["pricesource"] = "最近价跟踪";
        }
    }
}
