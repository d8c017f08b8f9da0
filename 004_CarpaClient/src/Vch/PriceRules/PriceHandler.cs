using System;
using Carpa.Collections;
using CarpaClient.Utils;
using Galbenia.Windows.Controls;

namespace CarpaClient.Vch.PriceRules
{
    /// <summary>
    /// 商品取价规则：按优先级串成链（工厂设置Next），一行商品依次交给各规则，
    /// 第一个处理了（IsHandled）的规则给出价格，其余规则不再处理。
    /// </summary>
    public abstract class PriceHandler
    {
        protected PriceHandler(GoodsBillUI ui, GridCalcRunnerNew computeHandler)
        {
            UI = ui;
            ComputeHandler = computeHandler;
        }

        /// <summary>规则名称</summary>
        public string Name { get; protected set; }

        /// <summary>优先级：1最先</summary>
        public int Priority { get; set; }

        /// <summary>本规则不处理时交给的下一规则</summary>
        public PriceHandler Next { get; set; }

        public GoodsBillUI UI { get; private set; }

        /// <summary>行金额的计算器</summary>
        public GridCalcRunnerNew ComputeHandler { get; private set; }

        /// <summary>本规则已给出价格</summary>
        protected bool IsHandled { get; set; }

        /// <summary>当前商品的价格信息</summary>
        protected PriceEntry PriceEntry { get; private set; }

        /// <summary>单据表格类型：单据隐藏字段GridType的值</summary>
        public int GridType
        {
            get
            {
                HiddenField edit = UI == null ? null : UI.Form.FindControl<HiddenField>("GridType");
                int type;
                return edit != null && edit.Value != null && int.TryParse(edit.Value.ToString(), out type) ? type : 0;
            }
        }

        /// <summary>单据汇率</summary>
        protected decimal Rate
        {
            get { return ComputeHandler == null ? 1 : ComputeHandler.ExchangeRate; }
        }

        /// <summary>预设价格是否为含税价</summary>
        protected abstract bool PrePriceContainsTax { get; }

        /// <summary>价格信息中当前价格类型的预设价格</summary>
        protected abstract decimal GetPrePrice(IHashObject priceInfo);

        /// <summary>预设价格是否为虚拟价格</summary>
        protected abstract bool CheckPrePriceIsVirtual(IHashObject priceInfo);

        /// <summary>为一行商品取价：本规则不处理时交给下一规则</summary>
        /// <param name="ptypeInfo">当前商品行</param>
        /// <param name="priceInfo">价格体系记录</param>
        public void Handle(IHashObject ptypeInfo, IHashObject priceInfo)
        {
            IsHandled = false;
            PriceEntry = new PriceEntry(priceInfo);
            PreCompute(ptypeInfo, priceInfo);
            Compute(ptypeInfo, priceInfo);
            PostCompute(ptypeInfo, priceInfo);
            if (!IsHandled && Next != null)
                Next.Handle(ptypeInfo, priceInfo);
        }

        /// <summary>取出预设价格及其是否虚拟</summary>
        protected virtual void PreCompute(IHashObject ptypeInfo, IHashObject priceInfo)
        {
            PriceEntry.PrePrice = GetPrePrice(priceInfo).ToPrice();
            PriceEntry.IsVirtualPrePrice = CheckPrePriceIsVirtual(priceInfo);
        }

        protected abstract void Compute(IHashObject ptypeInfo, IHashObject priceInfo);

        protected virtual void PostCompute(IHashObject ptypeInfo, IHashObject priceInfo)
        {
        }

        /// <summary>把预设价格（按汇率折成原币）写入商品行并重算</summary>
        protected void InitlizePtypePrePrice(IHashObject ptypeInfo)
        {
            decimal prePrice = CurrencyRateConverter.GetOriginalMoney(PriceEntry.PrePrice, Rate);
            if (PrePriceContainsTax)
            {
                ptypeInfo["curmtaxprice"] = prePrice;
                ComputeHandler.CurmTaxPriceChange(ptypeInfo);
            }
            else
            {
                ptypeInfo["curmsaleprice"] = prePrice;
                ComputeHandler.CurmSalePriceChange(ptypeInfo);
            }
        }

        /// <summary>本币与原币的换算</summary>
        public static class CurrencyRateConverter
        {
            /// <summary>本币金额按汇率折成原币：汇率为0时不换算</summary>
            public static decimal GetOriginalMoney(decimal money, decimal rate)
            {
                return rate == 0 ? money : (money / rate).ToPrice();
            }
        }
    }
}
