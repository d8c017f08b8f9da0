using System;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 价格来源类型
    /// </summary>
    public class PriceSourceType
    {
        /// <summary>
        /// 手工输入
        /// </summary>
        public const String HANDWORK = "手工输入";
        /// <summary>
        /// 促销活动
        /// </summary>
        public const String PROMOTION = "促销活动";
        /// <summary>
        /// 简易促销
        /// </summary>
        public const String PROMOTION_SIMPLE = "简易促销";
        /// <summary>
        /// 来自单据信息导入
        /// </summary>
        public const String IMPORT_BILL = "来自单据信息导入";
        /// <summary>
        /// 来自生产模板导入
        /// </summary>
        public const String IMPORT_TEMPLATE = "来自生产模板导入";
        /// <summary>
        /// 单位切换
        /// </summary>
        public const String SWITCH_UNIT = "单位切换";
        /// <summary>
        /// 成本价
        /// </summary>
        public const String COST_PRICE = "成本价";
        /// <summary>
        /// 条码信息
        /// </summary>
        public const String BARCODE = "条码信息";
        /// <summary>
        /// 整单折让
        /// </summary>
        public const String ENTIRETY_DISCOUNT = "整单折让";
        /// <summary>
        /// 价格跟踪
        /// </summary>
        public const String PRICE_TRACE = "价格跟踪";
        /// <summary>
        /// 会员折扣
        /// </summary>
        public const String VIP_DISCOUNT = "会员折扣";
        /// <summary>
        /// 会员价格
        /// </summary>
        public const String VIP_PRICE = "会员价格";
        /// <summary>
        /// 电脑装机配置单
        /// </summary>
        public const String FROM_COMPUTER_BILL = "来自电脑装机配置单";
        /// <summary>
        /// 报价单
        /// </summary>
        public const String FROM_QUOTEDPRICE_BILL = "来自报价单";
        /// <summary>
        /// 机构间价格跟踪
        /// udp:i_gengzong_btype0
        /// </summary>
        public const String STYPE_PRICETRACK = "机构间价格跟踪";
        /// <summary>
        /// 机构间最近价格跟踪
        /// udp:i_gengzong_recBtype
        /// </summary>
        public const String STYPE_RECPRICETRACK = "机构间最近价格跟踪";

        /// <summary>
        /// 价格来源字段名
        /// </summary>
        public static string FieldName { get { return "pricesource"; } }

        /// <summary>
        /// The private constructor stops instances from being created; the class is only a holder
        /// for constants. The string values are stored in the "pricesource" field named by
        /// FieldName, so renaming a constant is harmless but changing its text breaks matching
        /// against values already saved.
        /// </summary>
        private PriceSourceType() { }
    }
}
