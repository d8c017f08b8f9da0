using System.Security.Cryptography;

namespace CarpaServer.Common
{
    /// <summary>
    /// 商品档案
    /// </summary>
    public class TCMBaseRecord
    {
        /// <summary>
        /// 商品代码(由用户输入)
        /// </summary>
        public string UserCode { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string FullName { get; set; }

        /// <summary>
        /// 类型(分类代码)
        /// </summary>
        public string szTypeID { get; set; }

        /// <summary>
        /// 分类代码(第2类别)
        /// </summary>
        public string szOtherTypeID { get; set; }

        /// <summary>
        /// 规格型号
        /// </summary>
        public string szStandard { get; set; }

        /// <summary>
        /// 类型名称
        /// </summary>
        public string szType { get; set; }

        /// <summary>
        /// 基本单位
        /// </summary>
        public string szUnitID { get; set; }

        /// <summary>
        /// 基本单位名称
        /// </summary>
        public string szUnit { get; set; }

        /// <summary>
        /// 第二单位名称
        /// </summary>
        public string szUnit2 { get; set; }

        /// <summary>
        /// 产地
        /// </summary>
        public string szArea { get; set; }

        /// <summary>
        /// 单位换算比
        /// </summary>
        public decimal dUnitRate { get; set; }

        /// <summary>
        /// 零售价1
        /// </summary>
        public decimal dPrePrice1 { get; set; }

        /// <summary>
        /// 零售价2
        /// </summary>
        public decimal dPrePrice2 { get; set; }

        /// <summary>
        /// 零售价3
        /// </summary>
        public decimal dPrePrice3 { get; set; }

        /// <summary>
        /// 零售价4
        /// </summary>
        public decimal dPrePrice4 { get; set; }

        /// <summary>
        /// 零售价5
        /// </summary>
        public decimal dPrePrice5 { get; set; }

        /// <summary>
        /// 零售价6
        /// </summary>
        public decimal dPreprice6 { get; set; }

        /// <summary>
        /// 售价个数，方便一个商品多个售价
        /// </summary>
        public int nPriceCount { get; set; }

        /// <summary>
        /// 记录标志标志(-1删除0正常1新增)
        /// </summary>
        public int lRec { get; set; }

        /// <summary>
        /// 凭证对应代码
        /// </summary>
        public int nVchRecno { get; set; }

        /// <summary>
        /// 计价方式 1:移动平均法 2:先进先出法
        /// </summary>
        public int nCostMode { get; set; }

        /// <summary>
        /// 成本价(无税成本价)
        /// </summary>
        public decimal dCostPrice { get; set; }

        /// <summary>
        /// 最新含税采购价
        /// </summary>
        public decimal dLatestBuyPrice { get; set; }

        /// <summary>
        /// 最新不含税采购价
        /// </summary>
        public decimal dLatestBeforeDisBuyPrice { get; set; }

        /// <summary>
        /// 条码
        /// </summary>
        public decimal szBarCode { get; set; }

        /// <summary>
        /// 用户代码
        /// </summary>
        public int nUseListCode { get; set; }

        /// <summary>
        /// 应收账款累计
        /// </summary>
        public decimal dArTotal { get; set; }

        /// <summary>
        /// 应付账款累计
        /// </summary>
        public decimal dApTotal { get; set; }

        /// <summary>
        /// 月初应收
        /// </summary>
        public decimal dOArTotal { get; set; }

        /// <summary>
        /// 月初应付
        /// </summary>
        public decimal dOApTotal { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal dQty { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal dTotal { get; set; }

        /// <summary>
        /// 是否返点记录
        /// </summary>
        public int nIsClient { get; set; }

        /// <summary>
        /// 凭证序号
        /// </summary>
        public int Sonnum { get; set; }

        /// <summary>
        /// 部门性质
        /// </summary>
        public int DeptAttr { get; set; }

        /// <summary>
        /// 新增应收账款保证金
        /// </summary>
        public decimal dArTotal00 { get; set; }

        /// <summary>
        /// 新增应付账款保证金
        /// </summary>
        public decimal dApTotal00 { get; set; }

        /// <summary>
        /// 本单是否采用含税价格，true含税价，false不含税价
        /// </summary>
        public bool bTaxPrice { get; set; }

        /// <summary>
        /// 自定义1
        /// </summary>
        public string Custom1 { get; set; }

        /// <summary>
        /// 自定义2
        /// </summary>
        public string Custom2 { get; set; }

        /// <summary>
        /// 商品的多单位字符串
        /// </summary>
        public string UnitOther { get; set; }

        /// <summary>
        /// 商品的品牌名称
        /// </summary>
        public string BrandName { get; set; }

        /// <summary>
        /// 商品分类
        /// </summary>
        public string BrandTypeID { get; set; }

        /// <summary>
        /// 品牌对应ID
        /// </summary>
        public string Custom1ID { get; set; }

        /// <summary>
        /// 自定义2对应ID
        /// </summary>
        public string Custom2ID { get; set; }

        /// <summary>
        /// 创建人代码
        /// </summary>
        public string aUserCode { get; set; }

        /// <summary>
        /// 创建人姓名
        /// </summary>
        public string aFullName { get; set; }

        /// <summary>
        /// 服务费用 手机门店零售可编辑
        /// </summary>
        public string szFeeTypeID { get; set; }
    }
}
