/*
 * Narrows recent-sale-price tracking to prices recorded between branches. It is gated by the
 * branch config switch and by SysData.IfSType, skips return and price-adjustment bills, takes its
 * recent price from the entry's between-branch sale price, and labels the row only when the base
 * logic handled it.
 */
using System.Collections.Generic;
using Carpa.Collections;
using CarpaClient.Vch;
using CarpaClient.Utils;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Vch.PriceRules.Sale
{
    public class SaleStypeRecPriceHandler : SaleRecPriceHandler
    {
        #region 重写属性

        protected override bool AllowUseSaleRecPriceTrack
        {
            get { return PriceTrackConfig.SaleStypeRecPriceTrack == 1; }
        }

        #endregion

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="ui"></param>
        /// <param name="computeHandler"></param>
        public SaleStypeRecPriceHandler(GoodsBillUI ui, GridCalcRunnerNew computeHandler)
            : base(ui, computeHandler)
        {
            Name = "分支机构间最近价格跟踪";
            ExcludedBillTypes = new List<BillType> { BillType.退货, BillType.调价单 };
        }

        protected override void PreCompute(IHashObject ptypeInfo, IHashObject priceInfo)
        {
            base.PreCompute(ptypeInfo, priceInfo);
            // Assigned after base.PreCompute, so this value is the last one set before Compute
            // runs.
            RecPrice = PriceEntry.AmgStypeRecSalePrice;
        }

        protected override void Compute(IHashObject ptypeInfo, IHashObject priceInfo)
        {
            if (!SysData.IfSType)
                return;
            base.Compute(ptypeInfo, priceInfo);
        }

        protected override void PostCompute(IHashObject ptypeInfo, IHashObject priceInfo)
        {
            if (IsHandled)
            {
                // base.PostCompute is not called, so this label is all this step writes.
                ptypeInfo["pricesource"] = "机构间最近价格跟踪";
            }
        }
    }
}
