using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows;
namespace CarpaClient
{
    /// <summary>
    /// 本类根据OperatorLimit表中的操作员权限对象，控制权限配置
    /// </summary>
    public partial class Limit:IClientCacheConsumer
    {
        #region 科目/辅助项资料目录权限
        /// <summary>
        /// 树形目录区_新增
        /// </summary>
        public static bool LIMIT_ACCOUNT_BASE_TREE_ADDNEW { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ACCOUNT_BASE_TREE_ADDNEW); } }
        /// <summary>
        /// 树形目录区_编辑
        /// </summary>
        public static bool LIMIT_ACCOUNT_BASE_TREE_EDIT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ACCOUNT_BASE_TREE_EDIT ); } }
        /// <summary>
        /// 树形目录区_删除
        /// </summary>
        public static bool LIMIT_ACCOUNT_BASE_TREE_DELETE{ get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ACCOUNT_BASE_TREE_DELETE ); } }
        /// <summary>
        /// 科目启用/停用
        /// </summary>
        public static bool LIMIT_ACCOUNT_BASE_SWITCH { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ACCOUNT_BASE_SWITCH); } }

        /// <summary>
        /// 科目曾用于：单据/凭证可录入
        /// </summary>
        public static bool LIMIT_ACCOUNT_BASE_ALLOT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ACCOUNT_BASE_ALLOT); } }

        /// <summary>
        /// 树形目录区:导入末级:标准科目json 使用权限
        /// </summary>
        public static bool LIMIT_ACCOUNT_BASE_IMPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ACCOUNT_BASE_IMPORT); } }

//科目分配编辑窗体
        /// <summary>
        /// 部门分配
        /// </summary>
        public static bool LIMIT_AUDITING_ALLOT_NODEPARTMENT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_AUDITING_ALLOT_NODEPARTMENT); } }
        /// <summary>
        /// 往来单位分配
        /// </summary>
        public static bool LIMIT_AUDITING_ALLOT_NOHANDLER { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_AUDITING_ALLOT_NOHANDLER); } }
 
        #endregion

        /// <summary>
        /// 借还款明细表_详细
        /// </summary>
        public static bool LIMIT_LENDBORROW_DETAILS { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_LENDBORROW_DETAILS); } }
        /// <summary>
        /// 借还款明细表_导出
        /// </summary>
        public static bool LIMIT_LENDBORROW_DETAILS_EXPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_LENDBORROW_DETAILS_EXPORT); } }
        /// <summary>
        /// 借还款明细表_打印
        /// </summary>
        public static bool LIMIT_LENDBORROW_DETAILS_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_LENDBORROW_DETAILS_PRINT); } }
        
        /// <summary>
        /// 出库单据生成会计凭证允许修改启用科目
        /// </summary>
        public static bool LIMIT_STYPE_ALLOTIN_VCHTYPE_ALLOWEDIT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_STYPE_ALLOTIN_VCHTYPE_ALLOWEDIT); } }

        /// <summary>
        /// 下单定单在生产销售单据时，强制要求录入完成度
        /// </summary>
        public static bool LIMIT_NOTCOMPLETE_ORDER_ADDSALEBILL { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_NOTCOMPLETE_ORDER_ADDSALEBILL); } }

        /// <summary>
        /// 进货明细查询的明细查询权限
        /// </summary>
        public static bool LIMIT_ADVANTAGE_DETAILT_SEARCH { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ADVANTAGE_DETAILT_SEARCH); } }

        /// <summary>
        /// 进货明细查询的打印权限
        /// </summary>
        public static bool LIMIT_ADVANTAGE_DETAILT_SEARCH_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ADVANTAGE_DETAILT_SEARCH_PRINT); } }

        /// <summary>
        /// 进货明细查询的导出权限
        /// </summary>
        public static bool LIMIT_ADVANTAGE_DETAILT_SEARCH_EXPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ADVANTAGE_DETAILT_SEARCH_EXPORT); } }


        /// <summary>
        /// 进货汇总(进货供应商汇总表)的明细查询权限
        /// </summary>
        public static bool LIMIT_ADVANTAGE_GET_DETAILT_SEARCH { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ADVANTAGE_GET_DETAILT_SEARCH); } }

        /// <summary>
        /// 进货汇总(进货供应商汇总表)的打印权限
        /// </summary>
        public static bool LIMIT_ADVANTAGE_GET_DETAILT_SEARCH_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ADVANTAGE_GET_DETAILT_SEARCH_PRINT); } }

        /// <summary>
        /// 进货汇总(进货供应商汇总表)的导出权限
        /// </summary>
        public static bool LIMIT_ADVANTAGE_GET_DETAILT_SEARCH_EXPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ADVANTAGE_GET_DETAILT_SEARCH_EXPORT); } }

        /// <summary>
        /// 生单账单到凭证的快速生产凭证权限
        /// </summary>
        public static bool LIMIT_BILLTOVOUCH_BATCHBYONE { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BILLTOVOUCH_BATCHBYONE); } }

        /// <summary>
        /// 零售统计表的“零售输入统计”指标权限
        /// </summary>
        public static bool LIMIT_SALEOTHER_RETAILSALEENTRYTOTAL { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SALEOTHER_RETAILSALEENTRYTOTAL); } }


        //====================销售菜单=======================//
        #region
        /// <summary>
        /// 销售==>空进空出权限
        /// </summary>
        public static bool LIMIT_A8_SF_BASE { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_A8_SF_BASE); } }

        /// <summary>
        /// 销售==>空进空出权限
        /// </summary>
        public static bool LIMIT_A8_SF_ADD { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_A8_SF_ADD); } }

        /// <summary>
        /// 销售==>空进空出权限
        /// </summary>
        public static bool LIMIT_A8_SF_EDIT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_A8_SF_EDIT); } }

        /// <summary>
        /// 销售==>空进空出权限
        /// </summary>
        public static bool LIMIT_A8_SF_DELETED { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_A8_SF_DELETED); } }

        /// <summary>
        /// 销售==>空进空出权限
        /// </summary>
        public static bool LIMIT_A8_SF_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_A8_SF_PRINT); } }

        /// <summary>
        /// 销售==>空进空出权限
        /// </summary>
        public static bool LIMIT_A8_SF_EXPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_A8_SF_EXPORT); } }
        #endregion
        //===================微信零售=====================//
        /// <summary>
        /// 数据链接设置
        /// </summary>
        public static bool LIMIT_SYNCCOUFIGBASE { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SYNCCOUFIGBASE); } }
        /// <summary>
        /// 卡/券面额/数量修改权限
        /// </summary>
        public static bool LIMIT_SALEOT_MODIFYCONTEXT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SALEOT_MODIFYCONTEXT); } }

        //================库存===========================//
        /// <summary>
        /// 常规盘点-盘点调整 权限
        /// </summary>
        public static bool LIMIT_COMMON_STOCK_SET { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_COMMON_STOCK_SET); } }
       
        /// <summary>
        /// 经常盘点-盘点调整 打印权限
        /// </summary>
        public static bool LIMIT_COMMON_STOCK_SET_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_COMMON_STOCK_SET_PRINT); } }
        
        /// <summary>
        /// 经常盘点-盘点调整 导出权限
        /// </summary>
        public static bool LIMIT_COMMON_STOCK_SET_EXPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_COMMON_STOCK_SET_EXPORT); } }
        

        /// <summary>
        /// 经常盘点-盘点记录
        /// </summary>
        public static bool LIMIT_COMMON_STOCK_INS { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_COMMON_STOCK_INS); } }
      
        /// <summary>
        /// 经常盘点-盘点记录 打印权限
        /// </summary>
        public static bool LIMIT_COMMON_STOCK_INS_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_COMMON_STOCK_INS_PRINT); } }
       
        /// <summary>
        /// 经常盘点-盘点记录 导出权限
        /// </summary>
        public static bool LIMIT_COMMON_STOCK_INS_EXPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_COMMON_STOCK_INS_EXPORT); } }


//===========================在线批发=============================//
        /// <summary>
        /// 查询配送单权限
        /// </summary>
        public static bool LIMIT_OMBILL_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_OMBILL_QUERY); } }
        /// <summary>
        /// 答复权限
        /// </summary>
        public static bool LIMIT_OM_QuestionReply { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_OMBILL_QUERY); } }
        /// <summary>
        /// 查询配送单权限-打印
        /// </summary>
        public static bool LIMIT_OMBILL_QUERY_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_OMBILL_QUERY_PRINT); } }
        /// <summary>
        /// 查询配送单权限-导出
        /// </summary>
        public static bool LIMIT_OMBILL_QUERY_EXPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_OMBILL_QUERY_EXPORT); } }

        /// <summary>
        /// 查询退货订单权限
        /// </summary>
        public static bool LIMIT_OMBACKBILL_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_OMBACKBILL_QUERY); } }
        /// <summary>
        /// 查询退货订单权限-打印
        /// </summary>
        public static bool LIMIT_OMBACKBILL_QUERY_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_OMBACKBILL_QUERY_PRINT); } }
        /// <summary>
        /// 查询退货订单权限-导出
        /// </summary>
        public static bool LIMIT_OMBACKBILL_QUERY_EXPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_OMBACKBILL_QUERY_EXPORT); } }
        
//        ===================易商城===========================================================//
        /// <summary>
        /// 易商城-》注册管理权限
        /// </summary>
        public static bool LIMIT_ESHOP_REGISTER { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ESHOP_REGISTER); } }

        /// <summary>
        /// 易商城-》初始化权限
        /// </summary>
        public static bool LIMIT_ESHOP_INIT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ESHOP_INIT); } }
        
        /// <summary>
        /// 易商城-》进销存管理-》下载订
        /// </summary>
        public static bool LIMIT_ESHOP_DOWNBILL { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ESHOP_DOWNBILL); } }

        /// <summary>
        /// 易商城-》进销存管理-》更新网店库存
        /// </summary>
        public static bool LIMIT_ESHOP_UPDATESTOCK { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ESHOP_UPDATESTOCK); } }

        /// <summary>
        /// 易商城-》进销存管理-》同步基础资料
        /// </summary>
        public static bool LIMIT_ESHOP_SYNCBASEINFO { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ESHOP_SYNCBASEINFO); } }
        
        /// <summary>
        /// 易商城-》充值管理
        /// </summary>
        public static bool LIMIT_ESHOP_RECHARGE { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ESHOP_RECHARGE); } }

        /// <summary>
        /// 登陆退出设置
        /// </summary>
        public static bool LIMIT_ESHOP_LOGIN { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ESHOP_LOGIN); } }

        /// <summary>
        /// 产品版本介绍
        /// </summary>
        public static bool LIMIT_ESHOP_ABOUT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ESHOP_ABOUT); } }

        /// <summary>
        /// 商品选择-系统修复标签选择
        /// </summary>
        public static bool LIMIT_AC_SYSTEM_REPAIR { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_AC_SYSTEM_REPAIR); } }

        /// <summary>
        /// 商品选择-系统修复标签选择-修复本单据类型
        /// </summary>
        public static bool LIMIT_AC_SYSTEM_REPAIR_CUR_STYPE { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_AC_SYSTEM_REPAIR_CUR_STYPE); } }

        /// <summary>
        /// 商品选择-系统修复标签选择-修复本会计期
        /// </summary>
        public static bool LIMIT_AC_SYSTEM_REPAIR_CUR_FPERIOD { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_AC_SYSTEM_REPAIR_CUR_FPERIOD); } }

        /// <summary>
        /// 商品选择-系统修复标签选择-修复本单据类型，本会计期
        /// </summary>
        public static bool LIMIT_AC_SYSTEM_REPAIR_CUR_STYPE_FPERIOD { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_AC_SYSTEM_REPAIR_CUR_STYPE_FPERIOD); } }

        /// <summary>
        /// 常用商品参照-》读取权限
        /// </summary>
        public static bool LIMIT_COMMON_EXPANDCOM_CARRIAGE { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_COMMON_EXPANDCOM_CARRIAGE); } }
        /// <summary>
        /// 常用商品参照-》增加权限
        /// </summary>
        public static bool LIMIT_COMMON_EXPANDCOM_CARRIAGE_ADDNEW { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_COMMON_EXPANDCOM_CARRIAGE_ADDNEW); } }

        /// <summary>
        /// 常用商品参照-》编辑权限
        /// </summary>
        public static bool LIMIT_COMMON_EXPANDCOM_CARRIAGE_EDIT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_COMMON_EXPANDCOM_CARRIAGE_EDIT); } }

        /// <summary>
        /// 常用商品参照-》删除权限
        /// </summary>
        public static bool LIMIT_COMMON_EXPANDCOM_CARRIAGE_DELETE { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_COMMON_EXPANDCOM_CARRIAGE_DELETE); } }

        /// <summary>
        /// 常用商品参照-》打印权限
        /// </summary>
        public static bool LIMIT_COMMON_EXPANDCOM_CARRIAGE_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_COMMON_EXPANDCOM_CARRIAGE_PRINT); } }

        /// <summary>
        /// 常用商品参照-》导出权限
        /// </summary>
        public static bool LIMIT_COMMON_EXPANDCOM_CARRIAGE_EXPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_COMMON_EXPANDCOM_CARRIAGE_EXPORT); } }

        /// <summary>
        /// 销售出库时控制低于成本销售权限
        /// </summary>
        public static bool LIMIT_SALE_PRICEBELOWCOST { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SALE_PRICEBELOWCOST); } }

        /// <summary>
        /// 快捷单的停用
        /// </summary>
        public static bool LIMIT_QGD_STOP { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_QGD_STOP); } }

        /// <summary>
        /// 快捷单的重启
        /// </summary>
        public static bool LIMIT_QGD_REUSE { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_QGD_REUSE); } }

        #region //=====POS收银系统====//
        /// <summary>
        /// 商品营业收款权限
        /// </summary>
        public static bool LIMIT_POS_CASH { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_POS_CASH); } }
        /// <summary>
        /// 商品手工记账权限
        /// </summary>
        public static bool LIMIT_POS_BANKCARD { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_POS_BANKCARD); } }
        /// <summary>
        /// 商品刷卡消费权限
        /// </summary>
        public static bool LIMIT_POS_VIPCARD { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_POS_VIPCARD); } }
        /// <summary>
        /// POS整单退货权限
        /// </summary>
        public static bool LIMIT_POS_ALLBILLRETURN { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_POS_ALLBILLRETURN); } }
        /// <summary>
        /// POS部分退货权限
        /// </summary>
        public static bool LIMIT_POS_PARTBILLRETURN { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_POS_PARTBILLRETURN); } }
        /// <summary>
        /// POS无票退货权限
        /// </summary>
        public static bool LIMIT_POS_UNBILLRETURN { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_POS_UNBILLRETURN); } }
        /// <summary>
        /// POS收银统计-门店收银统计的基本权限
        /// </summary>
        public static bool LIMIT_SALE_STORESALESTATISTICS { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SALE_STORESALESTATISTICS); } }
        /// <summary>
        /// POS收银统计-门店收银统计的打印权限
        /// </summary>
        public static bool LIMIT_SALE_STORESALESTATISTICS_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SALE_STORESALESTATISTICS_PRINT); } }
        /// <summary>
        /// POS收银统计-门店收银统计的导出权限
        /// </summary>
        public static bool LIMIT_SALE_STORESALESTATISTICS_EXPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SALE_STORESALESTATISTICS_EXPORT); } }
        /// <summary>
        /// POS收银统计-POS收银统计的基本权限
        /// </summary>
        public static bool LIMIT_SALE_POSSALESTATISTICS { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SALE_POSSALESTATISTICS); } }
        /// <summary>
        /// POS收银统计-POS收银统计的打印权限
        /// </summary>
        public static bool LIMIT_SALE_POSSALESTATISTICS_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SALE_POSSALESTATISTICS_PRINT); } }
        /// <summary>
        /// POS收银统计-POS收银统计的导出权限
        /// </summary>
        public static bool LIMIT_SALE_POSSALESTATISTICS_EXPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SALE_POSSALESTATISTICS_EXPORT); } }
        /// <summary>
        /// POS收银统计-收银员统计的基本权限
        /// </summary>
        public static bool LIMIT_SALE_CASHIERSALESTATISTICS { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SALE_CASHIERSALESTATISTICS); } }
        /// <summary>
        /// POS收银统计-收银员统计的打印权限
        /// </summary>
        public static bool LIMIT_SALE_CASHIERSALESTATISTICS_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SALE_CASHIERSALESTATISTICS_PRINT); } }
        /// <summary>
        /// POS收银统计-收银员统计的导出权限
        /// </summary>
        public static bool LIMIT_SALE_CASHIERSALESTATISTICS_EXPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SALE_CASHIERSALESTATISTICS_EXPORT); } }
        /// <summary>
        /// POS收银统计-门店收银明细分析的基本权限
        /// </summary>
        public static bool LIMIT_SALE_STORESALESTATISTICSDETAIL { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SALE_STORESALESTATISTICSDETAIL); } }
        /// <summary>
        /// POS收银统计-门店收银明细分析的打印权限
        /// </summary>
        public static bool LIMIT_SALE_STORESALESTATISTICSDETAIL_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SALE_STORESALESTATISTICSDETAIL_PRINT); } }
        /// <summary>
        /// POS收银统计-门店收银明细分析的导出权限
        /// </summary>
        public static bool LIMIT_SALE_STORESALESTATISTICSDETAIL_EXPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SALE_STORESALESTATISTICSDETAIL_EXPORT); } }

        /// <summary>
        /// 零售账单是否即时记账
        /// </summary>
        public static bool LIMIT_NPOS_RETAILBILLPASSVCH { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_NPOS_RETAILBILLPASSVCH); } }

        #endregion

        /// <summary>
        /// POS收银-》快捷操作区-》制卡功能 权限
        /// </summary>
        public static bool LIMIT_POS_MAKEVIPCARD { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_POS_MAKEVIPCARD); } }

        /// <summary>
        /// POS收银-》快捷操作区-》卡充值 权限
        /// </summary>
        public static bool LIMIT_POS_VIPRECHARGE { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_POS_VIPRECHARGE); } }

        /// <summary>
        /// POS收银-》快捷操作区-》卡充值账单审核 权限
        /// </summary>
        public static bool LIMIT_POS_VIPRECHARGEBILLPASS { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_POS_VIPRECHARGEBILLPASS); } }


        /// <summary>
        /// POS收银-第三方支付配置-》银行列表显示控制权限
        /// </summary>
        public static bool LIMIT_POS_BANKRATE_LINE { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_POS_BANKRATE_LINE); } }


        /// <summary>
        /// POS收银-》销售员销售统计-》查询
        /// </summary>
        public static bool LIMIT_SALESMAN_SEARCH { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SALESMAN_SEARCH); } }

        /// <summary>
        /// POS收银-》销售员销售统计-》导出
        /// </summary>
        public static bool LIMIT_SALESMAN_SEARCH_EXPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SALESMAN_SEARCH_EXPORT); } }

        /// <summary>
        /// POS收银-》销售员销售统计-》打印
        /// </summary>
        public static bool LIMIT_SALESMAN_SEARCH_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SALESMAN_SEARCH_PRINT); } }


        /// <summary>
        /// POS收银-》调货申请表-》进货单位查询参照:操作
        /// </summary>
        public static bool LIMIT_POS_ALLOTAPPLY_OPERATE { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_POS_ALLOTAPPLY_OPERATE); } }

        /// <summary>
        /// POS收银-》调货申请表-》进货单位查询参照:审批
        /// </summary>
        public static bool LIMIT_POS_ALLOTAPPLY_APPROVE { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_POS_ALLOTAPPLY_APPROVE); } }

        /// <summary>
        /// POS收银-》支付宝设置(掌上支付)关联门店功能(适用于门店附属机构情况)
        /// </summary>
        public static bool LIMIT_ALIPAYSET { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ALIPAYSET); } }

        /// <summary>
        /// POS收银-》财务管理-》微信支付设置(关联门店后端对应该门店的单据核销)
        /// </summary>
        public static bool LIMIT_WECHATPAYMENTSETUP { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_WECHATPAYMENTSETUP); } }

        /// <summary>
        /// POS调货送货-》调货汇总里面的状态改为调货完成
        /// </summary>
        public static bool LIMIT_GIVE_GOODS { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_GIVE_GOODS); } }



        #region //====出纳管理====//
 


        /// <summary>
        /// 出纳》--银行账户查询
        /// </summary>
        public static bool LIMIT_TELLER_BANKACCOUNT_VIEW { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_BANKACCOUNT_VIEW); } }
        /// <summary>
        /// 出纳》--银行账户新增
        /// </summary>
        public static bool LIMIT_TELLER_BANKACCOUNT_ADD { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_BANKACCOUNT_ADD); } }
        /// <summary>
        /// 出纳》--银行账户编辑
        /// </summary>
        public static bool LIMIT_TELLER_BANKACCOUNT_EDIT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_BANKACCOUNT_EDIT); } }
        /// <summary>
        /// 出纳》--银行账户删除
        /// </summary>
        public static bool LIMIT_TELLER_BANKACCOUNT_DEL { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_BANKACCOUNT_DEL); } }
        /// <summary>
        /// 出纳》--银行账户打印
        /// </summary>
        public static bool LIMIT_TELLER_BANKACCOUNT_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_BANKACCOUNT_PRINT); } }
        /// <summary>
        /// 出纳》--银行账户导出
        /// </summary>
        public static bool LIMIT_TELLER_BANKACCOUNT_EXPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_BANKACCOUNT_EXPORT); } }
        /// <summary>
        /// 出纳》--银行账户销户
        /// </summary>
        public static bool LIMIT_TELLER_BANKACCOUNT_CANCELLATION { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_BANKACCOUNT_CANCELLATION); } }
        /// <summary>
        /// 出纳》--金融机构查询
        /// </summary>
        public static bool LIMIT_TELLER_FINANCIALINSTITUTION_VIEW { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_FINANCIALINSTITUTION_VIEW); } }
        /// <summary>
        /// 出纳》--金融机构新增
        /// </summary>
        public static bool LIMIT_TELLER__FINANCIALINSTITUTION_ADD { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER__FINANCIALINSTITUTION_ADD); } }
        /// <summary>
        /// 出纳》--金融机构修改
        /// </summary>
        public static bool LIMIT_TELLER__FINANCIALINSTITUTION_MODIFY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER__FINANCIALINSTITUTION_MODIFY); } }
        /// <summary>
        /// 出纳》--金融机构删除
        /// </summary>
        public static bool LIMIT_TELLER__FINANCIALINSTITUTION_DEL { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER__FINANCIALINSTITUTION_DEL); } }
        /// <summary>
        /// 出纳》--金融机构打印
        /// </summary>
        public static bool LIMIT_TELLER__FINANCIALINSTITUTION_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER__FINANCIALINSTITUTION_PRINT); } }
        /// <summary>
        /// 出纳》--金融机构导出
        /// </summary>
        public static bool LIMIT_TELLER__FINANCIALINSTITUTION_EXPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER__FINANCIALINSTITUTION_EXPORT); } }
        /// <summary>
        /// 出纳》--期初余额查询
        /// </summary>
        public static bool LIMIT_TELLER_INIDATA_VIEW { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_INIDATA_VIEW); } }
        /// <summary>
        /// 出纳》--期初余额新增
        /// </summary>
        public static bool LIMIT_TELLER_INIDATA_ADD { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_INIDATA_ADD); } }
        /// <summary>
        /// 出纳》--期初余额修改
        /// </summary>
        public static bool LIMIT_TELLER_INIDATA_MODIFY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_INIDATA_MODIFY); } }
        /// <summary>
        /// 出纳》--期初余额打印
        /// </summary>
        public static bool LIMIT_TELLER_INIDATA_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_INIDATA_PRINT); } }
        /// <summary>
        /// 出纳》--资金转账单查询
        /// </summary>
        public static bool LIMIT_TELLER_FUNDSMOVEBILL_VIEW { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_FUNDSMOVEBILL_VIEW); } }
        /// <summary>
        /// 出纳》--资金转账单新增
        /// </summary>
        public static bool LIMIT_TELLER_FUNDSMOVEBILL_ADD { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_FUNDSMOVEBILL_ADD); } }
        /// <summary>
        /// 出纳》--资金转账单修改
        /// </summary>
        public static bool LIMIT_TELLER_FUNDSMOVEBILL_MODIFY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_FUNDSMOVEBILL_MODIFY); } }
        /// <summary>
        /// 出纳》--资金转账单删除
        /// </summary>
        public static bool LIMIT_TELLER_FUNDSMOVEBILL_DEL { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_FUNDSMOVEBILL_DEL); } }
        /// <summary>
        /// 出纳》--资金转账单打印
        /// </summary>
        public static bool LIMIT_TELLER_FUNDSMOVEBILL_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_FUNDSMOVEBILL_PRINT); } }
        /// <summary>
        /// 出纳》--现金日记账查询
        /// </summary>
        public static bool LIMIT_TELLER_CASHJOURNAL_VIEW { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_CASHJOURNAL_VIEW); } }
        /// <summary>
        /// 出纳》--现金日记账新增
        /// </summary>
        public static bool LIMIT_TELLER_CASHJOURNAL_ADD { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_CASHJOURNAL_ADD); } }
        /// <summary>
        /// 出纳》--现金日记账修改
        /// </summary>
        public static bool LIMIT_TELLER_CASHJOURNAL_MODIFY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_CASHJOURNAL_MODIFY); } }
        /// <summary>
        /// 出纳》--现金日记账删除
        /// </summary>
        public static bool LIMIT_TELLER_CASHJOURNAL_DEL { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_CASHJOURNAL_DEL); } }
        /// <summary>
        /// 出纳》--现金日记账打印
        /// </summary>
        public static bool LIMIT_TELLER_CASHJOURNAL_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_CASHJOURNAL_PRINT); } }
        /// <summary>
        /// 出纳》--银行日记账查询
        /// </summary>
        public static bool LIMIT_TELLER_BANKJOURNAL_VIEW { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_BANKJOURNAL_VIEW); } }
        /// <summary>
        /// 出纳》--银行日记账新增
        /// </summary>
        public static bool LIMIT_TELLER_BANKJOURNAL_ADD { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_BANKJOURNAL_ADD); } }
        /// <summary>
        /// 出纳》--银行日记账修改
        /// </summary>
        public static bool LIMIT_TELLER_BANKJOURNAL_MODIFY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_BANKJOURNAL_MODIFY); } }
        /// <summary>
        /// 出纳》--银行日记账删除
        /// </summary>
        public static bool LIMIT_TELLER_BANKJOURNAL_DEL { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_BANKJOURNAL_DEL); } }
        /// <summary>
        /// 出纳》--银行日记账打印
        /// </summary>
        public static bool LIMIT_TELLER_BANKJOURNAL_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_BANKJOURNAL_PRINT); } }
        /// <summary>
        /// 出纳》--银行对账单查询
        /// </summary>
        public static bool LIMIT_TELLER_BANKSTATEMENT_VIEW { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_BANKSTATEMENT_VIEW); } }
        /// <summary>
        /// 出纳》--银行对账单新增
        /// </summary>
        public static bool LIMIT_TELLER_BANKSTATEMENT_ADD { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_BANKSTATEMENT_ADD); } }
        /// <summary>
        /// 出纳》--银行对账单修改
        /// </summary>
        public static bool LIMIT_TELLER_BANKSTATEMENT_MODIFY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_BANKSTATEMENT_MODIFY); } }
        /// <summary>
        /// 出纳》--银行对账单删除
        /// </summary>
        public static bool LIMIT_TELLER_BANKSTATEMENT_DEL { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_BANKSTATEMENT_DEL); } }
        /// <summary>
        /// 出纳》--银行对账单打印
        /// </summary>
        public static bool LIMIT_TELLER_BANKSTATEMENT_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_BANKSTATEMENT_PRINT); } }
        /// <summary>
        /// 出纳》--余额调节表查询
        /// </summary>
        public static bool LIMIT_TELLER_BALANCEADJUSTMENT_VIEW { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_BALANCEADJUSTMENT_VIEW); } }
        /// <summary>
        /// 出纳》--余额调节表打印
        /// </summary>
        public static bool LIMIT_TELLER_BALANCEADJUSTMENT_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_BALANCEADJUSTMENT_PRINT); } }
        /// <summary>
        /// 出纳》--待处理款项查询
        /// </summary>
        public static bool LIMIT_TELLER_PENDING_VIEW { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_PENDING_VIEW); } }
        /// <summary>
        /// 出纳》--待处理款项新增
        /// </summary>
        public static bool LIMIT_TELLER_PENDING_ADD { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_PENDING_ADD); } }
        /// <summary>
        /// 出纳》--待处理款项修改
        /// </summary>
        public static bool LIMIT_TELLER_PENDING_MODIFY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_PENDING_MODIFY); } }
        /// <summary>
        /// 出纳》--待处理款项删除
        /// </summary>
        public static bool LIMIT_TELLER_PENDING_DEL { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_PENDING_DEL); } }
        /// <summary>
        /// 出纳》--每日现金业务统计表查询
        /// </summary>
        public static bool LIMIT_TELLER_DAILYCASHREPORT_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_DAILYCASHREPORT_QUERY); } }
        /// <summary>
        /// 出纳》--每日现金业务统计表打印
        /// </summary>
        public static bool LIMIT_TELLER_DAILYCASHREPORT_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_DAILYCASHREPORT_PRINT); } }
        /// <summary>
        /// 出纳》--每日现金业务统计表导出
        /// </summary>
        public static bool LIMIT_TELLER_DAILYCASHREPORT_EXPROT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_DAILYCASHREPORT_EXPROT); } }
        /// <summary>
        /// 出纳》--会计期间操作
        /// </summary>
        public static bool LIMIT_TELLER_FPERIODSET { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_FPERIODSET); } }
        /// <summary>
        /// 出纳》--系统初始化
        /// </summary>
        public static bool LIMIT_TELLER_SYSINI { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_SYSINI); } }
        /// <summary>
        /// 出纳》--反初始化
        /// </summary>
        public static bool LIMIT_TELLER_UNSYSINI { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_UNSYSINI); } }
        /// <summary>
        /// 出纳》--银行勾兑对账处理
        /// </summary>
        public static bool LIMIT_TELLER_BANKDEPOSITRECONCILIATION { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_BANKDEPOSITRECONCILIATION); } }
        /// <summary>
        /// 出纳》--出纳勾兑对账处理
        /// </summary>
        public static bool LIMIT_TELLER_CASHIER { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_CASHIER); } }
        /// <summary>
        /// 出纳》--期末余额处理
        /// </summary>
        public static bool LIMIT_TELLER_FINALRECONCILIATION { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_FINALRECONCILIATION); } }
        /// <summary>
        /// 出纳》--期末结账
        /// </summary>
        public static bool LIMIT_TELLER_FINALCHECKOUT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_FINALCHECKOUT); } }
        /// <summary>
        /// 出纳》--反期末结账
        /// </summary>
        public static bool LIMIT_TELLER_UNFINALCHECKOUT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_UNFINALCHECKOUT); } }
        /// <summary>
        /// 出纳》--资金转账单确认
        /// </summary>
        public static bool LIMIT_TELLER_FUNDSMOVEBILLRECOGNISEDIN { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_FUNDSMOVEBILLRECOGNISEDIN); } }
        /// <summary>
        /// 出纳》--库存现金汇总表查询
        /// </summary>
        public static bool LIMIT_TELLER_CASHSUMMARYTABLE_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_CASHSUMMARYTABLE_QUERY); } }
        /// <summary>
        /// 出纳》--库存现金汇总表打印
        /// </summary>
        public static bool LIMIT_TELLER_CASHSUMMARYTABLE_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_CASHSUMMARYTABLE_PRINT); } }
        /// <summary>
        /// 出纳》--库存现金汇总表导出
        /// </summary>
        public static bool LIMIT_TELLER_CASHSUMMARYTABLE_EXPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_CASHSUMMARYTABLE_EXPORT); } }
        /// <summary>
        /// 出纳》--期初余额导出
        /// </summary>
        public static bool LIMIT_TELLER_INIDATA_EXPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_INIDATA_EXPORT); } }
        /// <summary>
        /// 出纳》--资金转账单导出
        /// </summary>
        public static bool LIMIT_TELLER_FUNDSMOVEBILL_EXPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_FUNDSMOVEBILL_EXPORT); } }
        /// <summary>
        /// 出纳》--现金日记账导出
        /// </summary>
        public static bool LIMIT_TELLER_CASHJOURNAL_EXPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_CASHJOURNAL_EXPORT); } }
        /// <summary>
        /// 出纳》--银行对账单导出
        /// </summary>
        public static bool LIMIT_TELLER_BANKSTATEMENT_EXPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_BANKSTATEMENT_EXPORT); } }
        /// <summary>
        /// 出纳》--余额调节表导出
        /// </summary>
        public static bool LIMIT_TELLER_BALANCEADJUSTMENT_EXPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_BALANCEADJUSTMENT_EXPORT); } }

        #endregion

        #region //====核算常用数据模式====//
        /// <summary>
        /// 核算常用数据模式》--通用模式查询
        /// </summary>
        public static bool LIMIT_ACCOUNT_COMMONTEMPLATES_VIEW { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ACCOUNT_COMMONTEMPLATES_VIEW); } }
        /// <summary>
        /// 核算常用数据模式》--通用模式新增
        /// </summary>
        public static bool LIMIT_ACCOUNT_COMMONTEMPLATES_ADD { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ACCOUNT_COMMONTEMPLATES_ADD); } }
        /// <summary>
        /// 核算常用数据模式》--通用模式编辑
        /// </summary>
        public static bool LIMIT_ACCOUNT_COMMONTEMPLATES_EDIT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ACCOUNT_COMMONTEMPLATES_EDIT); } }
        /// <summary>
        /// 核算常用数据模式》--通用模式删除
        /// </summary>
        public static bool LIMIT_ACCOUNT_COMMONTEMPLATES_DEL { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ACCOUNT_COMMONTEMPLATES_DEL); } }
        /// <summary>
        /// 核算常用数据模式》--通用模式启用
        /// </summary>
        public static bool LIMIT_ACCOUNT_COMMONTEMPLATES_ELICIT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ACCOUNT_COMMONTEMPLATES_ELICIT); } }
        /// <summary>
        /// 核算常用数据模式》--通用模式停用
        /// </summary>
        public static bool LIMIT_ACCOUNT_COMMONTEMPLATES_CALL { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ACCOUNT_COMMONTEMPLATES_CALL); } }
        #endregion

        #region//=====提成管理=====//
        /// <summary>
        /// 提成管理》--按方案查询
        /// </summary>
        public static bool LIMIT_INCENTIVE_ACCORDINGPLAN_VIEW { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_INCENTIVE_ACCORDINGPLAN_VIEW); } }
        /// <summary>
        /// 提成管理》--按方案修改
        /// </summary>
        public static bool LIMIT_INCENTIVE_ACCORDINGPLAN_EDIT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_INCENTIVE_ACCORDINGPLAN_EDIT); } }
        /// <summary>
        /// 提成管理》--按方案删除
        /// </summary>
        public static bool LIMIT_INCENTIVE_ACCORDINGPLAN_DEL { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_INCENTIVE_ACCORDINGPLAN_DEL); } }
        /// <summary>
        /// 提成管理》--按方案新增
        /// </summary>
        public static bool LIMIT_INCENTIVE_ACCORDINGPLAN_ADD { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_INCENTIVE_ACCORDINGPLAN_ADD); } }
        /// <summary>
        /// 提成管理》--按方案审核
        /// </summary>
        public static bool LIMIT_INCENTIVE_ACCORDINGPLAN_AUDIT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_INCENTIVE_ACCORDINGPLAN_AUDIT); } }
        /// <summary>
        /// 提成管理》--按方案反审核
        /// </summary>
        public static bool LIMIT_INCENTIVE_ACCORDINGPLAN_UNAUDIT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_INCENTIVE_ACCORDINGPLAN_UNAUDIT); } }
        /// <summary>
        /// 提成管理》--按方案打印
        /// </summary>
        public static bool LIMIT_INCENTIVE_ACCORDINGPLAN_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_INCENTIVE_ACCORDINGPLAN_PRINT); } }
        /// <summary>
        /// 提成管理》--按方案导出
        /// </summary>
        public static bool LIMIT_INCENTIVE_ACCORDINGPLAN_EXPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_INCENTIVE_ACCORDINGPLAN_EXPORT); } }
        /// <summary>
        /// 提成管理》--提成查询
        /// </summary>
        public static bool LIMIT_INCENTIVE_COMMISSIONSCHEME_VIEW { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_INCENTIVE_COMMISSIONSCHEME_VIEW); } }
        /// <summary>
        /// 提成管理》--提成修改
        /// </summary>
        public static bool LIMIT_INCENTIVE_COMMISSIONSCHEME_EDIT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_INCENTIVE_COMMISSIONSCHEME_EDIT); } }
        /// <summary>
        /// 提成管理》--提成删除
        /// </summary>
        public static bool LIMIT_INCENTIVE_COMMISSIONSCHEME_DEL { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_INCENTIVE_COMMISSIONSCHEME_DEL); } }
        /// <summary>
        /// 提成管理》--提成新增
        /// </summary>
        public static bool LIMIT_INCENTIVE_COMMISSIONSCHEME_ADD { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_INCENTIVE_COMMISSIONSCHEME_ADD); } }
        #endregion
    }
}
