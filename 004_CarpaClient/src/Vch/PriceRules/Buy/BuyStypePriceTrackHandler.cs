using Carpa.Collections;
using CarpaClient.Utils;


namespace CarpaClient.Vch.PriceRules.Buy
{
    /// <summary>
    /// 采购分支机构间价格跟踪
    /// </summary>
    public class BuyStypePriceTrackHandler : BuyPriceTrackHandler
    {
        #region 可重写属性

        protected override bool AllowUsePriceTrack
        {
            get { return PriceTrackConfig.BuyStypePriceTrack == 1; }
        }

        protected override int TrackSource
        {
            // 1 marks branch entries, so this handler ignores local tracks taken by the base
            // class.
            get { return 1;}
        }

        #endregion


        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="ui"></param>
        /// <param name="computeHandler"></param>
        public BuyStypePriceTrackHandler(GoodsBillUI ui, GridCalcRunnerNew computeHandler)
            : base(ui, computeHandler)
        {
            this.Name = "采购分支机构间价格跟踪";
        }


        protected override void Compute(IHashObject ptypeInfo, IHashObject priceInfo)
        {
            if (!SysData.IfSType) 
                return;
            // The label replaces the base's track label only after the base applies the entry;
            // when the base declines it, or a unit switch keeps the price, the label is kept.
            base.Compute(ptypeInfo, priceInfo);          
            if (IsHandled && ptypeInfo.GetValue<string>("pricesource") == "价格跟踪")
                ptypeInfo["pricesource"] = "分支机构间价格跟踪";
        }
    }
}
