using System.Collections.Generic;
using Carpa.Collections;
using CarpaClient.Utils;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Vch.PriceRules.Buy
{
    /// <summary>
    /// 分支机构间最近价格跟踪(采购)：SaleStypeRecPriceHandler 的采购版，按 BuyStypeRecPriceTrack 设置，
    /// 取分支机构间的最近价格，没有分支机构时不处理。
    /// </summary>
    public class BuyStypeRecPriceHandler : BuyRecPriceHandler
    {
        protected override bool AllowUseRecPriceTrack
        {
            get { return PriceTrackConfig.BuyStypeRecPriceTrack == 1; }
        }

        public BuyStypeRecPriceHandler(GoodsBillUI ui, GridCalcRunnerNew computeHandler)
            : base(ui, computeHandler)
        {
            Name = "分支机构间最近价格跟踪";
        }

        protected override void PreCompute(IHashObject ptypeInfo, IHashObject priceInfo)
        {
            base.PreCompute(ptypeInfo, priceInfo);
            RecPrice = PriceEntry.AmgStypeRecPrice;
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
                ptypeInfo["pricesource"] = "机构间最近价格跟踪";
            }
        }
    }
}
