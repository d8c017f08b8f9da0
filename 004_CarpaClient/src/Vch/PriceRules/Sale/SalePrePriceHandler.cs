/*
 * Applies the preset price to an item. Compute skips items whose preset price is zero unless they
 * are combination products; otherwise it marks the handler as handled and writes the preset price
 * into the item. PostCompute then sets the price-source label to the unit-switch text, but only
 * for handled items whose unit was switched and whose preset price is virtual.
 */
using CarpaClient.Vch;
using Carpa.Collections;

namespace CarpaClient.Vch.PriceRules.Sale
{
    /// <summary>
    /// 预设价格处理器
    /// </summary>
    public class SalePrePriceHandler : SalePriceHandler
    {
        /// <summary>
        /// 初始化类型实例
        /// </summary>
        /// <param name="ui"></param>
        /// <param name="computeHandler"></param>
        public SalePrePriceHandler(GoodsBillUI ui,GridCalcRunnerNew computeHandler)
            : base(ui, computeHandler)
        {
            Name = "预设价格";
        }
        /// <summary>
        /// 为商品计算预设价格
        /// </summary>
        /// <param name="ptypeInfo">当前商品信息</param>
        /// <param name="priceInfo">价格体系记录</param>
        protected override void Compute(IHashObject ptypeInfo, IHashObject priceInfo)
        {
            if (PriceEntry.PrePrice == 0 && !PriceEntry.IsCombinationProduct)
                return;

            IsHandled = true;
            InitlizePtypePrePrice(ptypeInfo);
        }
        protected override void PostCompute(IHashObject ptypeInfo, IHashObject priceInfo)
        {
            if (!IsHandled || !PriceEntry.IsUnitSwitch || !PriceEntry.IsVirtualPrePrice)//双单位 单位切换时的虚拟报价也需要显示虚拟价格的样式
                return;
            //报价状态栏显示值为单位切换
            ptypeInfo["pricesource"] = "单位切换";
        }
    }
}
