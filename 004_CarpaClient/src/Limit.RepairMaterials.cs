/*
 * Exposes operator permission checks as read-only static boolean properties that callers read
 * without holding a Limit instance. Each getter passes one OperatorLimit member to GetValue and
 * returns its result unchanged. No value is stored in this part of the class, so every read calls
 * GetValue again and reflects whatever it returns at that moment. Each property is named exactly
 * like the OperatorLimit member it passes, so a new check needs both the OperatorLimit member and
 * a matching getter here.
 */
using System.Windows;
using Carpa.Silverlight;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;

namespace CarpaClient
{
    public partial class Limit : IClientCacheConsumer
    {
        //////////////////////////////////////////////////////////////////////////////
        // Sms
        //////////////////////////////////////////////////////////////////////////////
        public static bool LIMIT_SMS_QUHISTORYSMS { get { return GetValue(OperatorLimit.LIMIT_SMS_QUHISTORYSMS); } }
        /// <summary>
        /// Reading this property twice makes two separate GetValue calls with the same key, because
        /// there is no backing field. A caller that needs one consistent answer across several
        /// steps should read it once into a local.
        /// </summary>
        public static bool LIMIT_SMS_SMS_SEND { get { return GetValue(OperatorLimit.LIMIT_SMS_SMS_SEND); } }
        /// <summary>
        /// Renaming or removing the OperatorLimit member stops this getter from compiling, while
        /// renaming only the property breaks its callers. Keep both names in step so the key passed
        /// matches the property's name.
        /// </summary>
        public static bool LIMIT_SMS_ACCOUNT_APPLICATION { get { return GetValue(OperatorLimit.LIMIT_SMS_ACCOUNT_APPLICATION); } }
        /// <summary>
        /// Each property in this group depends only on its own key and not on any other property,
        /// so the order they are read in does not matter.
        /// </summary>
        public static bool LIMIT_SMS_ACCOUNT_CONSUME{ get { return GetValue(OperatorLimit.LIMIT_SMS_ACCOUNT_CONSUME); } }
        /// <summary>
        /// Adding a new check means adding a getter in this same form, passing the new
        /// OperatorLimit member to GetValue and returning the result unchanged.
        /// </summary>
        public static bool LIMIT_SMS_SIGNATURE { get { return GetValue(OperatorLimit.LIMIT_SMS_SIGNATURE); } }
        public static bool LIMIT_SMS_DRECORDS { get { return GetValue(OperatorLimit.LIMIT_SMS_DRECORDS); } }
        /// <summary>
        /// This getter and the two that follow take three different OperatorLimit keys, so each one
        /// is looked up on its own and can differ from the others.
        /// </summary>
        public static bool LIMIT_SMS_ATEMPLATE { get { return GetValue(OperatorLimit.LIMIT_SMS_ATEMPLATE); } }
        public static bool LIMIT_SMS_MTEMPLATE { get { return GetValue(OperatorLimit.LIMIT_SMS_MTEMPLATE); } }
        public static bool LIMIT_SMS_DTEMPLATE { get { return GetValue(OperatorLimit.LIMIT_SMS_DTEMPLATE); } }
        public static bool LIMIT_SMS_MNOTEBOOK { get { return GetValue(OperatorLimit.LIMIT_SMS_MNOTEBOOK); } }
        public static bool LIMIT_SMS_ADDNBOOK { get { return GetValue(OperatorLimit.LIMIT_SMS_ADDNBOOK); } }

        /// <summary>
        /// 销售置换货账户
        /// </summary>
        public static bool LIMIT_SALE_GOODSEXCHANGE { get{ return GetValue(OperatorLimit.LIMIT_SALE_GOODSEXCHANGE); } }
        /// <summary>
        /// 采购置换货账户
        /// </summary>
        public static bool LIMIT_BUY_GOODSEXCHANGE { get { return GetValue(OperatorLimit.LIMIT_BUY_GOODSEXCHANGE); } }
        /// <summary>
        /// 销售置换货账户编辑回车
        /// </summary>
        public static bool LIMIT_SALE_GOODSEXCHANGE_PASS { get{ return GetValue(OperatorLimit.LIMIT_SALE_GOODSEXCHANGE_PASS);} }
        /// <summary>
        /// 销售置换货账户查看
        /// </summary>
        public static bool LIMIT_SALE_GOODSEXCHANGE_VIEW { get{ return GetValue(OperatorLimit.LIMIT_SALE_GOODSEXCHANGE_VIEW);} }
        /// <summary>
        /// 采购置换货账户编辑回车
        /// </summary>
        public static bool LIMIT_BUY_GOODSEXCHANGE_PASS { get{ return GetValue(OperatorLimit.LIMIT_BUY_GOODSEXCHANGE_PASS);} }
        /// <summary>
        /// 采购置换货账户查看
        /// </summary>
        public static bool LIMIT_BUY_GOODSEXCHANGE_VIEW { get{ return GetValue(OperatorLimit.LIMIT_BUY_GOODSEXCHANGE_VIEW);} }
        /// <summary>
        /// 提成报表统计
        /// </summary>
        public static bool LIMIT_COMMISSION_WBP_STAT { get{ return GetValue(OperatorLimit.LIMIT_COMMISSION_WBP_STAT);} }
        /// <summary>
        /// 曝光台提成统计
        /// </summary>
        public static bool LIMIT_COMMISSION_SGP_STAT { get{ return GetValue(OperatorLimit.LIMIT_COMMISSION_SGP_STAT);} }
        /// <summary>
        /// 商品多条码管理
        /// </summary>
        public static bool LIMIT_PTYPE_MULTICODE { get{ return GetValue(OperatorLimit.LIMIT_PTYPE_MULTICODE);} }
        /// <summary>
        /// 商品多条码管理编辑
        /// </summary>
        public static bool LIMIT_PTYPE_MULTICODE_EDIT { get{ return GetValue(OperatorLimit.LIMIT_PTYPE_MULTICODE_EDIT);} }
        /// <summary>
        /// 往来单位应付与应收
        /// </summary>
        public static bool LIMIT_BTYPE_DWFYBB { get{ return GetValue(OperatorLimit.LIMIT_BTYPE_DWFYBB);} }
        /// <summary>
        /// 调拨商品明细分布
        /// </summary>
        public static bool LIMIT_DIAOBO_FENBU { get{ return GetValue(OperatorLimit.LIMIT_DIAOBO_FENBU);} }
        /// <summary>
        /// 商品销售结算分析
        /// </summary>
        public static bool LIMIT_PTYP_SKJSFX { get{ return GetValue(OperatorLimit.LIMIT_PTYP_SKJSFX);} }
        /// <summary>
        /// 商品返款结算分析
        /// </summary>
        public static bool LIMIT_PTYP_FKJSFX { get{ return GetValue(OperatorLimit.LIMIT_PTYP_FKJSFX);} }
        /// <summary>
        /// 兑换商品审核
        /// </summary>
        public static bool LIMIT_VIPGOODSSIGN_MANAGE { get{ return GetValue(OperatorLimit.LIMIT_VIPGOODSSIGN_MANAGE);} }
        /// <summary>
        /// 会员积分设置
        /// </summary>
        public static bool LIMIT_VIPJFSET_MANAGE { get{ return GetValue(OperatorLimit.LIMIT_VIPJFSET_MANAGE);} }
        /// <summary>
        /// 兑换商品维护
        /// </summary>
        public static bool LIMIT_VIPGOODSINFO_EDIT { get{ return GetValue(OperatorLimit.LIMIT_VIPGOODSINFO_EDIT);} }
        /// <summary>
        /// 会员积分规则
        /// </summary>
        public static bool LIMIT_VIPJFRULE_MANAGE { get{ return GetValue(OperatorLimit.LIMIT_VIPJFRULE_MANAGE);} }
        /// <summary>
        /// 会员卡种类设置
        /// </summary>
        public static bool LIMIT_VIPCARD_TYPE_SET { get{ return GetValue(OperatorLimit.LIMIT_VIPCARD_TYPE_SET);} }
        /// <summary>
        /// 会员卡新办管理
        /// </summary>
        public static bool LIMIT_VIPCARDCLIENT_MANAGE { get{ return GetValue(OperatorLimit.LIMIT_VIPCARDCLIENT_MANAGE);} }
        /// <summary>
        /// 会员信息查询
        /// </summary>
        public static bool LIMIT_VIPCLIENT_INFO_QUERY { get{ return GetValue(OperatorLimit.LIMIT_VIPCLIENT_INFO_QUERY);} }
        /// <summary>
        /// 会员卡积分调整
        /// </summary>
        public static bool LIMIT_VIPCARD_JF_DEAL { get{ return GetValue(OperatorLimit.LIMIT_VIPCARD_JF_DEAL);} }
        /// <summary>
        /// 会员卡消费调整
        /// </summary>
        public static bool LIMIT_VIPCARD_CONSUME_ADJUST { get{ return GetValue(OperatorLimit.LIMIT_VIPCARD_CONSUME_ADJUST);} }
        /// <summary>
        /// 会员发卡管理
        /// </summary>
        public static bool LIMIT_VIPBILL_MANAGE { get{ return GetValue(OperatorLimit.LIMIT_VIPBILL_MANAGE);} }
        /// <summary>
        /// 调拨转出/转入机构车间
        /// </summary>
        public static bool LIMIT_MOVEDATA_AREA { get{ return GetValue(OperatorLimit.LIMIT_MOVEDATA_AREA);} }
        /// <summary>
        /// 调拨转出/转入系统部门
        /// </summary>
        public static bool LIMIT_MOVEDATA_DEPARTMENT { get{ return GetValue(OperatorLimit.LIMIT_MOVEDATA_DEPARTMENT);} }
        /// <summary>
        /// 收货审核撤单
        /// </summary>
        public static bool LIMIT_INVOICE_RECALL { get{ return GetValue(OperatorLimit.LIMIT_INVOICE_RECALL);} }
        /// <summary>
        /// 商品有效期查询
        /// </summary>
        public static bool LIMIT_GOODSVALIDDATE_QUERY { get{ return GetValue(OperatorLimit.LIMIT_GOODSVALIDDATE_QUERY);} }
        /// <summary>
        /// 商品数量流水账
        /// </summary>
        public static bool LIMIT_GOODSNUMBER_TRACK { get{ return GetValue(OperatorLimit.LIMIT_GOODSNUMBER_TRACK);} }
        /// <summary>
        /// 供应商销售排行榜(系统部门权限)
        /// </summary>
        public static bool LIMIT_INCOME_DEPARTMENT_SEARCH { get{ return GetValue(OperatorLimit.LIMIT_INCOME_DEPARTMENT_SEARCH);} }
        /// <summary>
        /// 进货0成本
        /// </summary>
        public static bool LIMIT_ZERO_COST_INPUT { get{ return GetValue(OperatorLimit.LIMIT_ZERO_COST_INPUT);} }
        /// <summary>
        /// 商品保质期临近警报查询
        /// </summary>
        public static bool LIMIT_NEAR_VALIDDATE_QUERY { get{ return GetValue(OperatorLimit.LIMIT_NEAR_VALIDDATE_QUERY);} }
        /// <summary>
        /// 进货价格录入限制
        /// </summary>
        public static bool LIMIT_INPUT_COSTPRICE { get { return GetValue(OperatorLimit.LIMIT_INPUT_COSTPRICE); } }
        /// <summary>
        /// 0售价处理警告提示
        /// </summary>
        public static bool LIMIT_ZERO_PRICE_ALERT { get { return GetValue(OperatorLimit.LIMIT_ZERO_PRICE_ALERT); } }
        /// <summary>
        /// 往来单位往来分析权限
        /// </summary>
        public static bool LIMIT_BTYPE_ANALYSE_QUERY { get { return GetValue(OperatorLimit.LIMIT_BTYPE_ANALYSE_QUERY); } }
        /// <summary>
        /// 业务员提成设置系统维护
        /// </summary>
        public static bool LIMIT_EMPLOYEE_LIFT_SET { get { return GetValue(OperatorLimit.LIMIT_EMPLOYEE_LIFT_SET); } }
        /// <summary>
        /// 业务员提成规则总可访问
        /// </summary>
        public static bool LIMIT_EMPLOYEE_LIFT_RULE { get { return GetValue(OperatorLimit.LIMIT_EMPLOYEE_LIFT_RULE); } }
        /// <summary>
        /// 业务员提成事务查询权限
        /// </summary>
        public static bool LIMIT_EMPLOYEE_LIFT_QUERY { get { return GetValue(OperatorLimit.LIMIT_EMPLOYEE_LIFT_QUERY); } }
        /// <summary>
        /// 业务员提成规则编辑权限
        /// </summary>
        public static bool LIMIT_EMPLOYEE_LIFT_RULE_EDIT { get { return GetValue(OperatorLimit.LIMIT_EMPLOYEE_LIFT_RULE_EDIT); } }
        /// <summary>
        /// 业务员提成规则新建权限
        /// </summary>
        public static bool LIMIT_EMPLOYEE_LIFT_RULE_ADD { get { return GetValue(OperatorLimit.LIMIT_EMPLOYEE_LIFT_RULE_ADD); } }
        /// <summary>
        /// 业务员提成规则删除权限
        /// </summary>
        public static bool LIMIT_EMPLOYEE_LIFT_RULE_DEL { get { return GetValue(OperatorLimit.LIMIT_EMPLOYEE_LIFT_RULE_DEL); } }
        /// <summary>
        /// 销售开单
        /// </summary>
        public static bool LIMIT_INVOICE_SALEBILL { get { return GetValue(OperatorLimit.LIMIT_INVOICE_SALEBILL); } }
        /// <summary>
        /// 销货查询
        /// </summary>
        public static bool LIMIT_INVOICE_SALEQUERY { get { return GetValue(OperatorLimit.LIMIT_INVOICE_SALEQUERY); } }
        /// <summary>
        /// 销售单据查询
        /// </summary>
        public static bool LIMIT_INVOICE_SALEBILLQUERY { get { return GetValue(OperatorLimit.LIMIT_INVOICE_SALEBILLQUERY); } }
        /// <summary>
        /// 销售收款查询
        /// </summary>
        public static bool LIMIT_INVOICE_SALEMONEYQUERY { get { return GetValue(OperatorLimit.LIMIT_INVOICE_SALEMONEYQUERY); } }
        /// <summary>
        /// 采购开单
        /// </summary>
        public static bool LIMIT_INVOICE_BUYBILL { get { return GetValue(OperatorLimit.LIMIT_INVOICE_BUYBILL); } }
        /// <summary>
        /// 进货查询
        /// </summary>
        public static bool LIMIT_INVOICE_BUYQUERY { get { return GetValue(OperatorLimit.LIMIT_INVOICE_BUYQUERY); } }
        /// <summary>
        /// 采购单据查询
        /// </summary>
        public static bool LIMIT_INVOICE_BUYBILLQUERY { get { return GetValue(OperatorLimit.LIMIT_INVOICE_BUYBILLQUERY); } }
        /// <summary>
        /// 采购付款查询
        /// </summary>
        public static bool LIMIT_INVOICE_BUYMONEYQUERY { get { return GetValue(OperatorLimit.LIMIT_INVOICE_BUYMONEYQUERY); } }
        /// <summary>
        /// 销售单据修改
        /// </summary>
        public static bool LIMIT_INVOICE_SALEBILLEDIT { get { return GetValue(OperatorLimit.LIMIT_INVOICE_SALEBILLEDIT); } }
        /// <summary>
        /// 销售单据查看
        /// </summary>
        public static bool LIMIT_INVOICE_SALEBILLVIEW { get { return GetValue(OperatorLimit.LIMIT_INVOICE_SALEBILLVIEW); } }
        /// <summary>
        /// 采购单据修改
        /// </summary>
        public static bool LIMIT_INVOICE_BUYBILLEDIT { get { return GetValue(OperatorLimit.LIMIT_INVOICE_BUYBILLEDIT); } }
        /// <summary>
        /// 采购单据查看
        /// </summary>
        public static bool LIMIT_INVOICE_BUYBILLVIEW { get { return GetValue(OperatorLimit.LIMIT_INVOICE_BUYBILLVIEW); } }

        /// <summary>
        /// 销售往来查询
        /// </summary>
        public static bool LIMIT_SALE_QUERYACCOUNT { get { return GetValue(OperatorLimit.LIMIT_SALE_QUERYACCOUNT); } }

        /// <summary>
        /// 采购往来查询
        /// </summary>
        public static bool LIMIT_BUY_QUERYACCOUNT { get { return GetValue(OperatorLimit.LIMIT_BUY_QUERYACCOUNT); } }

        /// <summary>
        /// 会员查询储值
        /// </summary>
        public static bool LIMIT_VIP_QUERYCZ { get { return GetValue(OperatorLimit.LIMIT_VIP_QUERYCZ); } }

        /// <summary>
        /// 销售商品月报表
        /// </summary>
        public static bool LIMIT_SALE_PTYPEMONTH_QUERY { get { return GetValue(OperatorLimit.LIMIT_SALE_PTYPEMONTH_QUERY); } }

        /// <summary>
        /// 销售往来月报表
        /// </summary>
        public static bool LIMIT_SALE_BTYPEMONTH_QUERY { get { return GetValue(OperatorLimit.LIMIT_SALE_BTYPEMONTH_QUERY); } }

        /// <summary>
        /// 采购商品月报表
        /// </summary>
        public static bool LIMIT_BUY_PTYPEMONTH_QUERY { get { return GetValue(OperatorLimit.LIMIT_BUY_PTYPEMONTH_QUERY); } }

        /// <summary>
        /// 采购往来月报表
        /// </summary>
        public static bool LIMIT_BUY_BTYPEMONTH_QUERY { get { return GetValue(OperatorLimit.LIMIT_BUY_BTYPEMONTH_QUERY); } }
        /// <summary>
        /// 批量删除票据
        /// </summary>
        public static bool LIMIT_INVOICE_MULDEL { get { return GetValue(OperatorLimit.LIMIT_INVOICE_MULDEL); } }
        /// <summary>
        /// 会员卡充值扣费
        /// </summary>
        public static bool LIMIT_NVIPCARD_CZOP { get { return GetValue(OperatorLimit.LIMIT_NVIPCARD_CZOP); } }
        /// <summary>
        /// 采购部门分析报表查询
        /// </summary>
        public static bool LIMIT_DEPARTMENT_BUYQUERY { get { return GetValue(OperatorLimit.LIMIT_DEPARTMENT_BUYQUERY); } }
        /// <summary>
        /// 业务部门分析报表查询
        /// </summary>
        public static bool LIMIT_DEPARTMENT_SYBQUERY { get { return GetValue(OperatorLimit.LIMIT_DEPARTMENT_SYBQUERY); } }
        /// <summary>
        /// 提成手工期初录入
        /// </summary>
        public static bool LIMIT_NVIPCARD_QC { get { return GetValue(OperatorLimit.LIMIT_NVIPCARD_QC); } }
        /// <summary>
        /// 采购批量删除
        /// </summary>
        public static bool LIMIT_INVOICE_MULDEL_BUY { get { return GetValue(OperatorLimit.LIMIT_INVOICE_MULDEL_BUY); } }
        /// <summary>
        /// 售后故障报告单
        /// </summary>
        public static bool LIMIT_WX_BUG_QUERY { get { return GetValue(OperatorLimit.LIMIT_WX_BUG_QUERY); } }
        /// <summary>
        /// 领料单开单
        /// </summary>
        public static bool LIMIT_WX_ENGAGE_BILL { get { return GetValue(OperatorLimit.LIMIT_WX_ENGAGE_BILL); } }
        /// <summary>
        /// 领料单开单编辑回车
        /// </summary>
        public static bool LIMIT_WX_ENGAGE_BILL_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_WX_ENGAGE_BILL_VCHPASS); } }
        /// <summary>
        /// 自购单开单
        /// </summary>
        public static bool LIMIT_WX_SELF_BILL { get { return GetValue(OperatorLimit.LIMIT_WX_SELF_BILL); } }
        /// <summary>
        /// 自购单开单编辑回车
        /// </summary>
        public static bool LIMIT_WX_SELF_BILL_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_WX_SELF_BILL_VCHPASS); } }
        /// <summary>
        /// 退料单开单
        /// </summary>
        public static bool LIMIT_WX_GETBACK_BILL { get { return GetValue(OperatorLimit.LIMIT_WX_GETBACK_BILL); } }
        /// <summary>
        /// 退料单开单编辑回车
        /// </summary>
        public static bool LIMIT_WX_GETBACK_BILL_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_WX_GETBACK_BILL_VCHPASS); } }
        /// <summary>
        /// 物料报损单开单
        /// </summary>
        public static bool LIMIT_WX_REPLACE_BILL { get { return GetValue(OperatorLimit.LIMIT_WX_REPLACE_BILL); } }
        /// <summary>
        /// 物料报损单开单编辑回车
        /// </summary>
        public static bool LIMIT_WX_REPLACE_BILL_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_WX_REPLACE_BILL_VCHPASS); } }
        /// <summary>
        /// 领用单开单
        /// </summary>
        public static bool LIMIT_WX_SEND_BILL { get { return GetValue(OperatorLimit.LIMIT_WX_SEND_BILL); } }
        /// <summary>
        /// 领用单开单编辑回车
        /// </summary>
        public static bool LIMIT_WX_SEND_BILL_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_WX_SEND_BILL_VCHPASS); } }
        /// <summary>
        /// 归还单开单
        /// </summary>
        public static bool LIMIT_WX_SENDBACK_BILL { get { return GetValue(OperatorLimit.LIMIT_WX_SENDBACK_BILL); } }
        /// <summary>
        /// 归还单开单编辑回车
        /// </summary>
        public static bool LIMIT_WX_SENDBACK_BILL_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_WX_SENDBACK_BILL_VCHPASS); } }
        /// <summary>
        /// 叫料单开单
        /// </summary>
        public static bool LIMIT_WX_CALL_BILL { get { return GetValue(OperatorLimit.LIMIT_WX_CALL_BILL); } }
        /// <summary>
        /// 叫料单开单编辑回车
        /// </summary>
        public static bool LIMIT_WX_CALL_BILL_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_WX_CALL_BILL_VCHPASS); } }
        /// <summary>
        /// 发放单开单
        /// </summary>
        public static bool LIMIT_WX_GOTO_BILL { get { return GetValue(OperatorLimit.LIMIT_WX_GOTO_BILL); } }
        /// <summary>
        /// 发放单开单编辑回车
        /// </summary>
        public static bool LIMIT_WX_GOTO_BILL_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_WX_GOTO_BILL_VCHPASS); } }
        /// <summary>
        /// 拆装入库单开单
        /// </summary>
        public static bool LIMIT_WX_IN_BILL { get { return GetValue(OperatorLimit.LIMIT_WX_IN_BILL); } }
        /// <summary>
        /// 拆装入库单开单编辑回车
        /// </summary>
        public static bool LIMIT_WX_IN_BILL_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_WX_IN_BILL_VCHPASS); } }
        /// <summary>
        /// 拆装出库单开单
        /// </summary>
        public static bool LIMIT_WX_OUT_BILL { get { return GetValue(OperatorLimit.LIMIT_WX_OUT_BILL); } }
        /// <summary>
        /// 拆装出库单开单编辑回车
        /// </summary>
        public static bool LIMIT_WX_OUT_BILL_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_WX_OUT_BILL_VCHPASS); } }
        /// <summary>
        /// 物料转移单开单
        /// </summary>
        public static bool LIMIT_WX_MOVE_BILL { get { return GetValue(OperatorLimit.LIMIT_WX_MOVE_BILL); } }
        /// <summary>
        /// 物料转移单开单编辑回车
        /// </summary>
        public static bool LIMIT_WX_MOVE_BILL_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_WX_MOVE_BILL_VCHPASS); } }
        /// <summary>
        /// 维修物料汇总查询
        /// </summary>
        public static bool LIMIT_WX_GOOSSTOCKS_QUERY { get { return GetValue(OperatorLimit.LIMIT_WX_GOOSSTOCKS_QUERY); } }
        /// <summary>
        /// 故障原因查询
        /// </summary>
        public static bool LIMIT_WX_DISTRIBUTING_QUERY { get { return GetValue(OperatorLimit.LIMIT_WX_DISTRIBUTING_QUERY); } }
        /// <summary>
        /// 往来单位进销存查询
        /// </summary>
        public static bool LIMIT_WX_JXC_QUERY { get { return GetValue(OperatorLimit.LIMIT_WX_JXC_QUERY); } }
        /// <summary>
        /// 领料记录
        /// </summary>
        public static bool LIMIT_WX_ENGAGE_QUERY { get { return GetValue(OperatorLimit.LIMIT_WX_ENGAGE_QUERY); } }
        /// <summary>
        /// 领用记录
        /// </summary>
        public static bool LIMIT_WX_SEND_QUERY { get { return GetValue(OperatorLimit.LIMIT_WX_SEND_QUERY); } }
        /// <summary>
        /// 维修工结算记录
        /// </summary>
        public static bool LIMIT_WX_ACCOUNT_QUERY { get { return GetValue(OperatorLimit.LIMIT_WX_ACCOUNT_QUERY); } }
        /// <summary>
        /// 维修工结算明细
        /// </summary>
        public static bool LIMIT_WX_SEND_ACCOUNT_QUERY { get { return GetValue(OperatorLimit.LIMIT_WX_SEND_ACCOUNT_QUERY); } }
        /// <summary>
        /// 核准库存查询
        /// </summary>
        public static bool LIMIT_WX_INI_GOODSSTOCKS_QUERY { get { return GetValue(OperatorLimit.LIMIT_WX_INI_GOODSSTOCKS_QUERY); } }
        /// <summary>
        /// 售后保修查询
        /// </summary>
        public static bool LIMIT_WX_BX_QUERY { get { return GetValue(OperatorLimit.LIMIT_WX_BX_QUERY); } }
        /// <summary>
        /// 领料回车
        /// </summary>
        public static bool LIMIT_WX_ENGAGE_BILL_LOAD { get { return GetValue(OperatorLimit.LIMIT_WX_ENGAGE_BILL_LOAD); } }
        /// <summary>
        /// 自购回车
        /// </summary>
        public static bool LIMIT_WX_SELF_BILL_LOAD { get { return GetValue(OperatorLimit.LIMIT_WX_SELF_BILL_LOAD); } }
        /// <summary>
        /// 退料回车
        /// </summary>
        public static bool LIMIT_WX_GETBACK_BILL_LOAD { get { return GetValue(OperatorLimit.LIMIT_WX_GETBACK_BILL_LOAD); } }
        /// <summary>
        /// 物料报损回车
        /// </summary>
        public static bool LIMIT_WX_REPLACE_BILL_LOAD { get { return GetValue(OperatorLimit.LIMIT_WX_REPLACE_BILL_LOAD); } }
        /// <summary>
        /// 领用回车
        /// </summary>
        public static bool LIMIT_WX_SEND_BILL_LOAD { get { return GetValue(OperatorLimit.LIMIT_WX_SEND_BILL_LOAD); } }
        /// <summary>
        /// 归还回车
        /// </summary>
        public static bool LIMIT_WX_SENDBACK_BILL_LOAD { get { return GetValue(OperatorLimit.LIMIT_WX_SENDBACK_BILL_LOAD); } }
        /// <summary>
        /// 叫料回车
        /// </summary>
        public static bool LIMIT_WX_CALL_BILL_LOAD { get { return GetValue(OperatorLimit.LIMIT_WX_CALL_BILL_LOAD); } }
        /// <summary>
        /// 发放回车
        /// </summary>
        public static bool LIMIT_WX_GOTO_BILL_LOAD { get { return GetValue(OperatorLimit.LIMIT_WX_GOTO_BILL_LOAD); } }
        /// <summary>
        /// 拆装入库回车
        /// </summary>
        public static bool LIMIT_WX_IN_BILL_LOAD { get { return GetValue(OperatorLimit.LIMIT_WX_IN_BILL_LOAD); } }
        /// <summary>
        /// 拆装出库回车
        /// </summary>
        public static bool LIMIT_WX_OUT_BILL_LOAD { get { return GetValue(OperatorLimit.LIMIT_WX_OUT_BILL_LOAD); } }
        /// <summary>
        /// 物料转移回车
        /// </summary>
        public static bool LIMIT_WX_MOVE_BILL_LOAD { get { return GetValue(OperatorLimit.LIMIT_WX_MOVE_BILL_LOAD); } }
        /// <summary>
        /// 仓库维修回访
        /// </summary>
        public static bool LIMIT_WX_HUIFANG_BILL { get { return GetValue(OperatorLimit.LIMIT_WX_HUIFANG_BILL); } }
        /// <summary>
        /// 基本权限
        /// </summary>
        public static bool LIMIT_STYPE_BASE { get { return GetValue(OperatorLimit.LIMIT_STYPE_BASE); } }
        /// <summary>
        /// 增加
        /// </summary>
        public static bool LIMIT_STYPE_BASE_ADDNEW { get { return GetValue(OperatorLimit.LIMIT_STYPE_BASE_ADDNEW); } }
        /// <summary>
        /// 添加分类
        /// </summary>
        public static bool LIMIT_STYPE_BASE_ADDSORT { get { return GetValue(OperatorLimit.LIMIT_STYPE_BASE_ADDSORT); } }
        /// <summary>
        /// 停用
        /// </summary>
        public static bool LIMIT_STYPE_BASE_STOP { get { return GetValue(OperatorLimit.LIMIT_STYPE_BASE_STOP); } }
        /// <summary>
        /// 删除
        /// </summary>
        public static bool LIMIT_STYPE_BASE_DELETE { get { return GetValue(OperatorLimit.LIMIT_STYPE_BASE_DELETE); } }
        /// <summary>
        /// 条码打印
        /// </summary>
        public static bool LIMIT_STYPE_BASE_PRINT { get { return GetValue(OperatorLimit.LIMIT_STYPE_BASE_PRINT); } }
        /// <summary>
        /// 修改
        /// </summary>
        public static bool LIMIT_STYPE_BASE_EDIT { get { return GetValue(OperatorLimit.LIMIT_STYPE_BASE_EDIT); } }
        /// <summary>
        /// 售价1(预设)录入
        /// </summary>
        public static bool LIMIT_DEFAULT_SALEPRICE5 { get { return GetValue(OperatorLimit.LIMIT_DEFAULT_SALEPRICE5); } }
        /// <summary>
        /// 售价2(预设)录入
        /// </summary>
        public static bool LIMIT_DEFAULT_SALEPRICE6 { get { return GetValue(OperatorLimit.LIMIT_DEFAULT_SALEPRICE6); } }
        /// <summary>
        /// 售价3(预设)录入
        /// </summary>
        public static bool LIMIT_DEFAULT_SALEPRICE7 { get { return GetValue(OperatorLimit.LIMIT_DEFAULT_SALEPRICE7); } }
        /// <summary>
        /// 售价4(预设)录入
        /// </summary>
        public static bool LIMIT_DEFAULT_SALEPRICE8 { get { return GetValue(OperatorLimit.LIMIT_DEFAULT_SALEPRICE8); } }
        /// <summary>
        /// 售价5(预设)录入
        /// </summary>
        public static bool LIMIT_DEFAULT_SALEPRICE9 { get { return GetValue(OperatorLimit.LIMIT_DEFAULT_SALEPRICE9); } }
        /// <summary>
        /// 售价6(预设)录入
        /// </summary>
        public static bool LIMIT_DEFAULT_SALEPRICE10 { get { return GetValue(OperatorLimit.LIMIT_DEFAULT_SALEPRICE10); } }
        /// <summary>
        /// 采购价1(预设)录入
        /// </summary>
        public static bool LIMIT_DEFAULT_BUYPRICE1 { get { return GetValue(OperatorLimit.LIMIT_DEFAULT_BUYPRICE1); } }
        /// <summary>
        /// 采购价2(预设)录入
        /// </summary>
        public static bool LIMIT_DEFAULT_BUYPRICE2 { get { return GetValue(OperatorLimit.LIMIT_DEFAULT_BUYPRICE2); } }
        /// <summary>
        /// 采购价3(预设)录入
        /// </summary>
        public static bool LIMIT_DEFAULT_BUYPRICE3 { get { return GetValue(OperatorLimit.LIMIT_DEFAULT_BUYPRICE3); } }
        /// <summary>
        /// 采购价4(预设)录入
        /// </summary>
        public static bool LIMIT_DEFAULT_BUYPRICE4 { get { return GetValue(OperatorLimit.LIMIT_DEFAULT_BUYPRICE4); } }
        /// <summary>
        /// 采购价5(预设)录入
        /// </summary>
        public static bool LIMIT_DEFAULT_BUYPRICE5 { get { return GetValue(OperatorLimit.LIMIT_DEFAULT_BUYPRICE5); } }
        /// <summary>
        /// 零售价(预设)录入
        /// </summary>
        public static bool LIMIT_DEFAULT_RETAILPRICE { get { return GetValue(OperatorLimit.LIMIT_DEFAULT_RETAILPRICE); } }
        /// <summary>
        /// 限制高报价率(预设)录入
        /// </summary>
        public static bool LIMIT_DEFAULT_TOPSALEPRICE { get { return GetValue(OperatorLimit.LIMIT_DEFAULT_TOPSALEPRICE); } }
        /// <summary>
        /// 限制低报价率(预设)录入
        /// </summary>
        public static bool LIMIT_DEFAULT_LOWSALEPRICE { get { return GetValue(OperatorLimit.LIMIT_DEFAULT_LOWSALEPRICE); } }
        /// <summary>
        /// 商品转移
        /// </summary>
        public static bool LIMIT_STYPE_MOVE { get { return GetValue(OperatorLimit.LIMIT_STYPE_MOVE); } }
        /// <summary>
        /// 客户信用管理
        /// </summary>
        public static bool LIMIT_CREDIT_MANAGE { get { return GetValue(OperatorLimit.LIMIT_CREDIT_MANAGE); } }
        /// <summary>
        /// 收款单核查
        /// </summary>
        public static bool LIMIT_GATHERING_SEARCH_STYPE { get { return GetValue(OperatorLimit.LIMIT_GATHERING_SEARCH_STYPE); } }
        /// <summary>
        /// 付款单核查
        /// </summary>
        public static bool LIMIT_PAY_SEARCH_STYPE { get { return GetValue(OperatorLimit.LIMIT_PAY_SEARCH_STYPE); } }
        /// <summary>
        /// 使用预存款
        /// </summary>
        public static bool LIMIE_STYPE_INNERARQUERY { get { return GetValue(OperatorLimit.LIMIE_STYPE_INNERARQUERY); } }
        /// <summary>
        /// 销货调拨
        /// </summary>
        public static bool STYPE_ALLOTOUT_VCHTYPE { get { return GetValue(OperatorLimit.STYPE_ALLOTOUT_VCHTYPE); } }
        /// <summary>
        /// 销货调拨审核
        /// </summary>
        public static bool STYPE_ALLOTOUT_VCHTYPE_VCHPASS { get { return GetValue(OperatorLimit.STYPE_ALLOTOUT_VCHTYPE_VCHPASS); } }
        /// <summary>
        /// 销货调拨回车
        /// </summary>
        public static bool STYPE_ALLOTOUT_VCHTYPE_LOAD { get { return GetValue(OperatorLimit.STYPE_ALLOTOUT_VCHTYPE_LOAD); } }
        /// <summary>
        /// 采购调拨
        /// </summary>
        public static bool STYPE_ALLOTIN_VCHTYPE { get { return GetValue(OperatorLimit.STYPE_ALLOTIN_VCHTYPE); } }
        /// <summary>
        /// 采购调拨审核
        /// </summary>
        public static bool STYPE_ALLOTIN_VCHTYPE_VCHPASS { get { return GetValue(OperatorLimit.STYPE_ALLOTIN_VCHTYPE_VCHPASS); } }
        /// <summary>
        /// 采购调拨回车
        /// </summary>
        public static bool STYPE_ALLOTIN_VCHTYPE_LOAD { get { return GetValue(OperatorLimit.STYPE_ALLOTIN_VCHTYPE_LOAD); } }
        /// <summary>
        /// 销货调拨查询
        /// </summary>
        public static bool STYPE_ALLOTOUT_VCHTYPE_QUERY { get { return GetValue(OperatorLimit.STYPE_ALLOTOUT_VCHTYPE_QUERY); } }
        /// <summary>
        /// 采购调拨查询
        /// </summary>
        public static bool STYPE_ALLOTIN_VCHTYPE_QUERY { get { return GetValue(OperatorLimit.STYPE_ALLOTIN_VCHTYPE_QUERY); } }
        /// <summary>
        /// 商品价格跟踪
        /// </summary>
        public static bool LIMIT_STYPE_PRICE_MANAGE_INFO { get { return GetValue(OperatorLimit.LIMIT_STYPE_PRICE_MANAGE_INFO); } }
        /// <summary>
        /// 预收款单
        /// </summary>
        public static bool PREGATHER_VCHTYPE { get { return GetValue(OperatorLimit.PREGATHER_VCHTYPE); } }
        /// <summary>
        /// 预收款单审核
        /// </summary>
        public static bool PREGATHER_VCHTYPE_VCHPASS { get { return GetValue(OperatorLimit.PREGATHER_VCHTYPE_VCHPASS); } }
        /// <summary>
        /// 预收款单回车
        /// </summary>
        public static bool PREGATHER_VCHTYPE_LOAD { get { return GetValue(OperatorLimit.PREGATHER_VCHTYPE_LOAD); } }
        /// <summary>
        /// 预付款单
        /// </summary>
        public static bool PREPAY_VCHTYPE { get { return GetValue(OperatorLimit.PREPAY_VCHTYPE); } }
        /// <summary>
        /// 预付款单审核
        /// </summary>
        public static bool PREPAY_VCHTYPE_VCHPASS { get { return GetValue(OperatorLimit.PREPAY_VCHTYPE_VCHPASS); } }
        /// <summary>
        /// 预付款单回车
        /// </summary>
        public static bool PREPAY_VCHTYPE_LOAD { get { return GetValue(OperatorLimit.PREPAY_VCHTYPE_LOAD); } }
        /// <summary>
        /// 销货订单汇总表
        /// </summary>
        public static bool SALE_ORDER_SUMINFO { get { return GetValue(OperatorLimit.SALE_ORDER_SUMINFO); } }
        /// <summary>
        /// 订单商品分布统计表
        /// </summary>
        public static bool SALE_ORDER_GROUPMX { get { return GetValue(OperatorLimit.SALE_ORDER_GROUPMX); } }
        /// <summary>
        /// 客户信用管理账单打印
        /// </summary>
        public static bool LIMIT_CREDIT_MANAGE_PRINT { get { return GetValue(OperatorLimit.LIMIT_CREDIT_MANAGE_PRINT); } }
        /// <summary>
        /// 客户信用管理权限设置
        /// </summary>
        public static bool LIMIT_CREDIT_MANAGE_SET { get { return GetValue(OperatorLimit.LIMIT_CREDIT_MANAGE_SET); } }
        /// <summary>
        /// 销货订单结案
        /// </summary>
        public static bool LIMIT_SALEORDER_STOP { get { return GetValue(OperatorLimit.LIMIT_SALEORDER_STOP); } }
        /// <summary>
        /// 采购订单结案
        /// </summary>
        public static bool LIMIT_BUYORDER_STOP { get { return GetValue(OperatorLimit.LIMIT_BUYORDER_STOP); } }
        /// <summary>
        /// 采购订单汇总表
        /// </summary>
        public static bool LIMIT_BUYORDER_SUMINFO { get { return GetValue(OperatorLimit.LIMIT_BUYORDER_SUMINFO); } }
        /// <summary>
        /// 订单商品明细表
        /// </summary>
        public static bool LIMIT_BUYORDER_MXINFO { get { return GetValue(OperatorLimit.LIMIT_BUYORDER_MXINFO); } }
        /// <summary>
        /// 软件本机绑定
        /// </summary>
        public static bool LIMIT_LOCALMATHINE { get { return GetValue(OperatorLimit.LIMIT_LOCALMATHINE); } }
        /// <summary>
        /// 商品审核加价设置
        /// </summary>
        public static bool LIMIT_BILLAUDIT_SET { get { return GetValue(OperatorLimit.LIMIT_BILLAUDIT_SET); } }
        /// <summary>
        /// 销售成本
        /// </summary>
        public static bool LIMIT_SALE_COST { get { return GetValue(OperatorLimit.LIMIT_SALE_COST); } }
        /// <summary>
        /// 销售成本转移
        /// </summary>
        public static bool LIMIT_SALECOST_MOVE { get { return GetValue(OperatorLimit.LIMIT_SALECOST_MOVE); } }
        /// <summary>
        /// 客户信息首页发短信
        /// </summary>
        public static bool LIMIT_PERSONINDEX_SENDSMS { get { return GetValue(OperatorLimit.LIMIT_PERSONINDEX_SENDSMS); } }
        /// <summary>
        /// 快配商品信息定义
        /// </summary>
        public static bool LIMIT_QP_PTYPE { get { return GetValue(OperatorLimit.LIMIT_QP_PTYPE); } }
        /// <summary>
        /// 快配车型信息
        /// </summary>
        public static bool LIMIT_QP_AUTOTYPE { get { return GetValue(OperatorLimit.LIMIT_QP_AUTOTYPE); } }
        /// <summary>
        /// 快配货位设置
        /// </summary>
        public static bool LIMIT_QP_CARGOSPACESET { get { return GetValue(OperatorLimit.LIMIT_QP_CARGOSPACESET); } }
        /// <summary>
        /// 品牌基础信息
        /// </summary>
        public static bool LIMIT_QP_REPAIRAUTOTYPE { get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRAUTOTYPE); } }
        /// <summary>
        /// 维修项目定义
        /// </summary>
        public static bool LIMIT_QP_REPAIRITEMS { get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRITEMS); } }
        /// <summary>
        /// 收费标准设置
        /// </summary>
        public static bool LIMIT_QP_CHARGINGSTANDARDS { get { return GetValue(OperatorLimit.LIMIT_QP_CHARGINGSTANDARDS); } }
        /// <summary>
        /// 车辆档案建档
        /// </summary>
        public static bool LIMIT_QP_REPAIRAUTOINFO { get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRAUTOINFO); } }
        /// <summary>
        /// 维修套餐建档
        /// </summary>
        public static bool LIMIT_QP_REPAIRMEAL { get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRMEAL); } }
        /// <summary>
        /// 预约档案录入
        /// </summary>
        public static bool LIMIT_QP_OPERATIONSORT { get { return GetValue(OperatorLimit.LIMIT_QP_OPERATIONSORT); } }
        /// <summary>
        /// 施工单开单
        /// </summary>
        public static bool LIMIT_QP_REPAIRMODE { get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRMODE); } }
        /// <summary>
        /// 预约回访
        /// </summary>
        public static bool LIMIT_QP_CALLBACK { get { return GetValue(OperatorLimit.LIMIT_QP_CALLBACK); } }
        /// <summary>
        /// 洗车开单
        /// </summary>
        public static bool LIMIT_QP_CARWASH { get { return GetValue(OperatorLimit.LIMIT_QP_CARWASH); } }
    }
}
