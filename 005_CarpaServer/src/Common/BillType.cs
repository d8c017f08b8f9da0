/*
 * Bill-type codes used across the server, marked WebType. Members are grouped by business area,
 * not by number, so the numeric order jumps. Example: 35 and 89 come before 4. Every value is
 * unique except one deliberate alias. Casting an int that has no member gives an unnamed BillType
 * value, not an error.
 */
using Galbenia.Web.Ajax;

namespace CarpaServer.Common
{
    /// <summary>
    /// 单据类型枚举
    /// </summary>
    [WebType]
    public enum BillType
    {
        /// <summary>
        /// First group: market-department, internal-fund, initial-balance and retail collection
        /// bills. Its numbers are scattered between 35 and 304.
        /// </summary>
        CASH_EXPENSE_VCHTYPE = 35,//现金费用单
        LEND_SALE_VCHTYPE    = 89,//拆借销售单
        BORROW_BUY_VCHTYPE   = 73,//同业拆借采购单
        SEND_GOODS_VCHTYPE	 = 119,//市场部发货单
        GET_GOODS_VCHTYPE	 = 120,//市场部收货单
        MONEY_REDUCE_VCHTYPE = 130,//内部资金减少单
        MONEY_ADD_VCHTYPE    = 131,//内部资金增加单
        GET_TO_INIT_VCHTYPE	 = 132,//化初期内部往来款转化初期应收单
        EXPENSE_TO_INIT_VCHTYPE	= 133,//化初期内部往来款转化初期应付单
        GET_MONEY_VCHTYPE	 = 117,//市场部收款
        SEND_MONEY_VCHTYPE   = 118,//市场部付款
        COUNT_VCHTYPE        = 125,//轧差
        GUESTSALEBACK_VCHTYPE= 302,//零售退货收款单
        GUESTGET_VCHTYPE     = 303,//零售验孕棒收款单
        GUESTPAY_VCHTYPE     = 304,//零售加工费收款单
        //单据类型枚举
        //交易类单据类型枚举
        GATHERING_VCHTYPE = 4,//收款单
        EXPENSE_HAPPEN_VCHTYPE = 5,//费用发生单
        BUYBACK_VCHTYPE = 6,//采购退货单
        LOSE_VCHTYPE = 9,//直接报损单
        EXPENSE_ALLOCATE_VCHTYPE = 10,//费用结转单
        SALE_VCHTYPE = 11,//销售开单
        GET_VCHTYPE = 14,//收料单
        PRODUCE_VCHTYPE = 16,//材料出库单
        ALLOT_VCHTYPE = 17,//调拔单
        PRICE_ALLOT_VCHTYPE = 21,//价格调节单
        BUY_VCHTYPE = 34,//采购单
        EXPENSE_VCHTYPE = 36,//发票报销单
        SALEBACK_VCHTYPE = 45,//销售退货单
        CHANGE_PRICE_VCHTYPE = 57,//应收销价单
        PAYMENT_VCHTYPE = 66,//付款单
        BORROW_VCHTYPE = 71,//借入单
        BORROWBACK_VCHTYPE = 72,//已融归还单
        MONEY_CHANGE_VCHTYPE = 77,//现金盘点单
        FIXED_DEPRECIATION_VCHTYPE = 78,//固定资产折旧单
        FIXED_BUY_VCHTYPE = 84,//固定资产添置单
        FIXED_SALE_VCHTYPE = 85,//固定资产单报废单
        LEND_VCHTYPE = 87,//借出单
        LENDBACK_VCHTYPE = 88,//已贷归还单
        OTHER_INCOME_VCHTYPE = 93,//其他收入单
        GETMONEY_REDUCE_VCHTYPE = 115,//客户资金增加单
        GETMONEY_ADD_VCHTYPE = 116,//客户资金减少单
        GIVEME_VCHTYPE = 126,//要货单
        PRODUCE_MOUDLE_VCHTYPE = 127,//生产装配单
        PUTMONEY_ADD_VCHTYPE = 128,//供应商资金增加单
        PUTMONEY_REDUCE_VCHTYPE = 129,//供应商资金减少单
        GIVE_VCHTYPE = 139,//供货单
        COMMISSION_SALE_SEND_VCHTYPE = 140,//代销送货单
        COMMISSION_SALE_GATHERING_VCHTYPE = 141,//代销销售开单
        COMMISSION_SALE_BACK_VCHTYPE	= 142	,//代销退货单
        COMMISSION_SALE_CHANGE_PRICE_VCHTYPE	= 143,//代销价格变更单
        COMMISSION_BUY_SEND_VCHTYPE	= 144	,//代购送货单
        COMMISSION_BUY_GATHERING_VCHTYPE	= 145,//代购采购单
        COMMISSION_BUY_BACK_VCHTYPE	= 146,//代购退货单
        COMMISSION_BUY_CHANGE_PRICE_VCHTYPE	= 147,//代购价格变更单
        ADVANTAGE_VCHTYPE = 148,//折扣单
        PRICEPROTECT_VCHTYPE = 149,//价格保护单
        ADVANTAGE_GET_VCHTYPE = 150,//折扣补收单
        SALEORDER_VCHTYPE = 300,//销售订单
        BUYORDER_VCHTYPE  = 301,//采购订单
        RETAILSALE_VCHTYPE = 305,//零售开单
        StockCheck_VCHTYPE = 306,//盘点单
        PRICEPROTECT_GET_VCHTYPE = 151,//价格保护补收单
        GOOGSLOCAL_IN_VCHTYPE = 152,//仓位滞销货物入库单
        GOOGSLOCAL_OUT_VCHTYPE = 153,//仓位滞销货物出库单
        GOOGSLOCAL_CHANGE_VCHTYPE = 154,//仓位滞销货物转仓单
        GOOGS_EXCHANGE_VCHTYPE = 155,//货物兑换单
        GOODS_REPAIR_ENGAGE_VCHTYPE = 156,//商品维修预约单
        GOODS_REPAIR_DEAL_VCHTYPE = 157,//商品维修处理单
        EXPENSE_CASH_VCHTYPE = 158,//员工借款单
        ACCOUNT_CREDENCE_VCHTYPE = 159,//记账凭证
        SALEGOODS_EXCHANGE_VCHTYPE = 160,//销售商品换货单
        BUYGOODS_EXCHANGE_VCHTYPE = 161,//采购商品换货单
        INVOICE_SALE_VCHTYPE = 162,//销售开票收录单
        INVOICE_BUY_VCHTYPE = 163,//采购发票收录单         
        TC_RULE_VCHTYPE = 164,//提成规则单
        
        /// <summary>
        /// Mobile chain-store bills hold the consecutive block 165 to 175.
        /// </summary>
        WX_JIEJIAN_VCHTYPE = 165,//手机连锁接件单
        WX_SELF_VCHTYPE = 166,//手机连锁自营销售单
        WX_GETBACK_VCHTYPE = 167,//手机连锁连锁收货单
        WX_REPLACE_VCHTYPE = 168,//手机连锁替换单
        WX_SEND_VCHTYPE = 169,//手机连锁发货单
        WX_SENDBACK_VCHTYPE = 170,//手机连锁回收单
        WX_CALL_VCHTYPE = 171,//手机连锁通告单
        WX_GOTO_VCHTYPE = 172,//手机连锁去电单
        WX_IN_VCHTYPE = 173,//手机连锁入库单
        WX_OUT_VCHTYPE = 174,//手机连锁出库单
        WX_MOVE_VCHTYPE = 175,//手机连锁移动位置单
        
        //快修店单据
        QP_REPAIR_MEAL_VCHTYPE = 176,//快修保养套餐
        QP_WX_EVALUATION_VCHTYPE = 177,//维修评估单
        QP_WX_QUICKREPAIR_VCHTYPE = 178,//快修单
        QP_WX_WASH_VCHTYPE = 179,//护理单
        QP_WX_RECYCLE_VCHTYPE = 180,//手机回收单
        QP_VIP_CZMONEY_VCHTYPE = 181,//VIP会员充值单
        QP_VIP_WASHTIME_VCHTYPE = 182,//VIP包时服务开通单
        QP_CENTCHANGE_VCHTYPE = 183,//快修店积分换物
        PRICERESPONSE_VCHTYPE = 184,//价格响应单
        PRICEQUERY_VCHTYPE = 185,//价格申请单
        QP_INSURANCEBILL_VCHTYPE = 186,//保障号清单
        STYPE_ALLOTOUT_VCHTYPE = 187,//分库划拔
        STYPE_ALLOTIN_VCHTYPE = 188,//分库接收
        PREGATHER_VCHTYPE = 189,//预收款
        PREPAY_VCHTYPE = 190,//预付款
        
        QP_PICKING_VCHTYPE = 191,//手机领料单
        QP_BACKINGOUT_VCHTYPE = 192,//手机配件放弃单
        QP_REPAIRTOOLSIN_VCHTYPE = 193,//工具领用
        QP_REPAIRTOOLSOUT_VCHTYPE = 194,//工具领用
        QP_RECEPTIONREG_VCHTYPE = 195,//接机登记单
        /// <summary>
        /// Has no label comment; its meaning rests on code that uses it.
        /// </summary>
        QP_SUCCOR_VCHTYPE = 196,
        QP_PICKINGBACK_VCHTYPE = 197,//领料退换
        QP_REPAIRTALKBACK_VCHTYPE = 198,//领料退换
        QP_ThreePacketsBill_VCHTYPE = 200,//三包凭证单
        //SAP K3
        OTHERINBILLL_VCHTYPE = 201,//应收费用结算单
        OTHEROUTBILL_VCHTYPE = 202,//应付费用结算单
        SERIALEDIVILL_VCHTYPE = 203,//确认配件序列号入库
        BUYREQUESTBILL_VCHTYPE = 204,//代采购协议
        BUYSHAREFEEBILL_VCHTYPE = 205,//代采购分摊费用
        SALESHAREFEEBILL_VCHTYPE = 206,//代销售分摊费用
        QP_INVOICE_SALE_VCHTYPE = 207,//车行价开票收录单
		CARUSE_ENROL_VCHTYPE = 208,//车辆使用登记单
		CAR_EXPENSE_VCHTYPE = 209,//车辆费登记
		VoucherBill_PassVch = 210,//数量金额凭证单

        /// <summary>
        /// Shares 127 with PRODUCE_MOUDLE_VCHTYPE. Enum.GetName or ToString on 127 can give either
        /// name. A switch cannot hold case labels for both, since they are the same constant.
        /// </summary>
        PRODUCEMODELBACK = PRODUCE_MOUDLE_VCHTYPE,//生产模板（DoProduceModelBill 的单据，客户端单据表 127）
        //No file numbers these codes: own codes after the client's own bill codes (009 BillType, up to 3019), apart from every code a file states
        XRK_VCHTYPE = 3020,
        TXRK_VCHTYPE = 3021,
        XFRK_VCHTYPE = 3022,

    }
}
