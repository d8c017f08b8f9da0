/*
 * Exposes fixed key strings as static read-only properties, each computed again on every read. The
 * earlier keys are lowercased, while the rounding and invoice keys are returned exactly as
 * written.
 */
namespace CarpaClient.ImportOCX
{
    /// <summary>
    /// Key text doesn't always follow the property name: IsProduceDate returns producedate and
    /// IsValidDate returns validdate. Use the property rather than retyping the text.
    /// </summary>
    public static class ConfigKeyData
    {
        #region 函数
        /// <summary>
        ///  是否需要大于的商品参与运费分摊的校验
        /// </summary>
        public static string IfFloatUnitCheckNeed { get { return "iffloatunitcheckneed".ToLower(); } }

        /// <summary>
        /// Returns userid; lowercasing leaves an already lowercase literal unchanged.
        /// </summary>
        public static string UserID { get { return "userid".ToLower(); } }
        /// <summary>
        /// 是否启用服务费
        /// </summary>
        public static string IsFreeItemEnable { get { return "isfreeitemenable".ToLower(); } }

        /// <summary>
        /// The property name keeps its lowercase first letter, and the key it returns is mngserial.
        /// </summary>
        public static string mngSerial { get { return "mngserial".ToLower(); } }

        /// <summary>
        /// 是否启用商品编号
        /// </summary>
        public static string IsGoodsNumberEnabled { get { return "isgoodsnumberenabled".ToLower(); } }
        /// <summary>
        /// 是否多单位
        /// </summary>
        public static string IsMutliUnitEnabled { get { return "ismutliunitenabled".ToLower(); } }

        /// <summary>
        /// 是否启用库位
        /// </summary>
        public static string IsCargoEnabled { get { return "iscargoenabled".ToLower(); } }
        /// <summary>
        /// 计价方法是移动平均还是凭证
        /// </summary>
        public static string Costing { get { return "costing".ToLower(); } }
        /// <summary>
        /// 是否允许负库存
        /// </summary>
        public static string AllowNegativeStock { get { return "allownegativestock".ToLower(); } }
        /// <summary>
        /// 往来单位所有
        /// </summary>
        public static string BtypeAll { get { return "btypeall".ToLower(); } }  //全部
        /// <summary>
        /// 往来单位类型
        /// </summary>
        public static string BtypeType { get { return "btypetype".ToLower(); } } //虚拟类型

        /// <summary>
        /// 是否启用生产日期
        /// </summary>
        public static string IsProduceDate { get { return "producedate".ToLower(); } }


        /// <summary>
        /// 是否启用有效期
        /// </summary>
        public static string IsValidDate { get { return "validdate".ToLower(); } }

        /// <summary>
        /// 序列号是整单还是商品
        /// </summary>
        public static string serialRelation { get { return "serialrelation".ToLower(); } }
        /// <summary>
        /// From here on, keys are returned as written, in mixed case. Under ordinary string
        /// comparison PriceRound and priceround are different strings.
        /// </summary>
        public static string PriceRound { get { return "PriceRound"; } }

        public static string DiscountRound { get { return "DiscountRound"; } }

        public static string ExchangeRateRound { get { return "ExchangeRateRound"; } }

        public static string PercentageRound { get { return "PercentageRound"; } }

        public static string QtyRound { get { return "QtyRound"; } }
        public static string TaxRound { get { return "TaxRound"; } }

        public static string TotalRound { get { return "TotalRound"; } }

        public static string TranslateRateRound { get { return "TranslateRateRound"; } }

        public static string IsInvoice { get { return "IsInvoice"; } }

        #endregion
    }
}
