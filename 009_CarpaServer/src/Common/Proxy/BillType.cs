namespace CarpaServer.Common.Proxy
{ /// <summary>
/// 单据类型
/// </summary>
	public enum BillType:int
    {
        #region 单据类型
        /// <summary>
        /// 收款单
        /// </summary>
        GATHERING_VCHTYPE = 4,      //收款单
        /// <summary>
        /// 费用发生单
        /// </summary>
        EXPENSE_HAPPEN_VCHTYPE = 5, //费用发生单
        /// <summary>
        /// 采购退货单
        /// </summary>
        BUYBACK_VCHTYPE = 6,        //采购退货单
        /// <summary>
        /// 货品损溢单
        /// </summary>
        LOSE_VCHTYPE = 9,		//货品损溢单  
        /// <summary>
        /// 费用分摊单
        /// </summary>
        EXPENSE_ALLOCATE_VCHTYPE = 10,		//费用分摊单
        /// <summary>
        /// 销售单
        /// </summary>
        SALE_VCHTYPE = 11,//销售单
        /// <summary>
        /// 合并销售单
        /// </summary>
        COMBINATION_SALEBILL_VCHTYPE = 12,	//合并销售单
        /// <summary>
        /// 付款单
        /// </summary>
        GET_VCHTYPE = 14,           //付款单
        /// <summary>
        /// 半成品生产单
        /// </summary>
        PRODUCE_VCHTYPE = 16,                //半成品生产单
        /// <summary>
        /// 调拨单
        /// </summary>
        ALLOT_VCHTYPE = 17,          //调拨单
        /// <summary>
        /// 调价单
        /// </summary>
        PRICE_ALLOT_VCHTYPE = 21,		//调价单
        /// <summary>
        /// 门店间要货单
        /// </summary>
        POS_ALLOTAPPLY_VCHTYPE = 22,        //门店间要货单
        /// <summary>
        /// 采购入库单
        /// </summary>
        BUY_VCHTYPE = 34,		            //采购入库单
        /// <summary>
        /// 现金支出单
        /// </summary>
        CASH_EXPENSE_VCHTYPE = 35,		//现金支出单
        /// <summary>
        /// 费用单
        /// </summary>
        EXPENSE_VCHTYPE = 36,		//费用单
        /// <summary>
        /// 销售退货单
        /// </summary>
        SALEBACK_VCHTYPE = 45,	                //销售退货单
        /// <summary>
        /// 合并销售退货单
        /// </summary>
        COMBINATION_SALEBACKBILL_VCHTYPE = 46,  //合并销售退货单
        /// <summary>
        /// 销售改价单
        /// </summary>
        CHANGE_PRICE_VCHTYPE = 57,              //销售改价单

        /// <summary>
        /// 付款单
        /// </summary>
        PAYMENT_VCHTYPE = 66,               //付款单
        /// <summary>
        /// 借款单
        /// </summary>
        BORROW_VCHTYPE = 71,                //借款单
        /// <summary>
        /// 借款归还单
        /// </summary>
        BORROWBACK_VCHTYPE = 72,            //借款归还单
        /// <summary>
        /// 借贷融资购进单
        /// </summary>
        BORROW_BUY_VCHTYPE = 73,            //借贷融资购进单
        /// <summary>
        /// 资金调账单
        /// </summary>
        MONEY_CHANGE_VCHTYPE = 77,          //资金调账单
        /// <summary>
        /// 固定资产折旧单
        /// </summary>
        FIXED_DEPRECIATION_VCHTYPE=78,      //固定资产折旧单
        /// <summary>
        /// 固定资产采购单
        /// </summary>
        FIXED_BUY_VCHTYPE = 84,                   //固定资产采购单
        /// <summary>
        /// 固定资产转让单
        /// </summary>
        FIXED_SALE_VCHTYPE = 85,                //固定资产转让单
        /// <summary>
        /// 出借款单
        /// </summary>
        LEND_VCHTYPE = 87,//出借款单
        /// <summary>
        /// 出借款归还单
        /// </summary>
        LENDBACK_VCHTYPE = 88,//出借款归还单
        /// <summary>
        /// 出借款出售单
        /// </summary>
        LEND_SALE_VCHTYPE = 89,//出借款出售单
        /// <summary>
        /// 其它收入单
        /// </summary>
        OTHER_INCOME_VCHTYPE=93,      //其它收入单
        /// <summary>
        /// 储值卡降低收款单
        /// </summary>
        GETMONEY_REDUCE_VCHTYPE = 115,      //储值卡降低收款单
        /// <summary>
        /// 储值卡增加收款单
        /// </summary>
        GETMONEY_ADD_VCHTYPE = 116,     //储值卡增加收款单
        /// <summary>
        /// 送货收款单
        /// </summary>
        GET_MONEY_VCHTYPE = 117,              //送货收款单
        /// <summary>
        /// 送货出货单
        /// </summary>
        SEND_MONEY_VCHTYPE = 118,               //送货出货单
        /// <summary>
        /// 送货收货单
        /// </summary>
        SEND_GOODS_VCHTYPE = 119,               //送货收货单
        /// <summary>
        /// 送货回货单
        /// </summary>
        GET_GOODS_VCHTYPE = 120,		//送货回货单
        /// <summary>
        /// 盘点单
        /// </summary>
        COUNT_VCHTYPE = 125,	//盘点单
        /// <summary>
        /// 赠品单
        /// </summary>
        GIVEME_VCHTYPE = 126,
        /// <summary>
        /// 加工组装单
        /// </summary>
        PRODUCE_MOUDLE_VCHTYPE = 127,       //加工组装单
        /// <summary>
        /// 储值卡增加收款单
        /// </summary>
        PUTMONEY_ADD_VCHTYPE = 128,     //储值卡增加收款单
        /// <summary>
        /// 储值卡降低收款单
        /// </summary>
        PUTMONEY_REDUCE_VCHTYPE = 129,  //储值卡降低收款单
        /// <summary>
        /// 资金调账{储值卡降低收款单
        /// </summary>
        MONEY_REDUCE_VCHTYPE = 130,     //资金调账{储值卡降低收款单
        /// <summary>
        /// 资金调账{储值卡增加收款单
        /// </summary>
        MONEY_ADD_VCHTYPE = 131,        //资金调账{储值卡增加收款单

        /// <summary>
        /// 期初录入:期初应收
        /// </summary>
        GET_TO_INIT_VCHTYPE = 132,
        /// <summary>
        /// 期初录入:期初应付
        /// </summary>
        EXPENSE_TO_INIT_VCHTYPE = 133,

        /// <summary>
        /// 赠送单
        /// </summary>
        GIVE_VCHTYPE = 139,//赠送单

        /// <summary>
        /// 代销发出单
        /// </summary>
        COMMISSION_SALE_SEND_VCHTYPE = 140,
        /// <summary>
        /// 代销应收款单
        /// </summary>
        COMMISSION_SALE_GATHERING_VCHTYPE = 141,
        /// <summary>
        /// 代销回收单
        /// </summary>
        COMMISSION_SALE_BACK_VCHTYPE = 142,
        /// <summary>
        /// 代销改价单
        /// </summary>
        COMMISSION_SALE_CHANGE_PRICE_VCHTYPE = 143,
        /// <summary>
        /// 代购进货单
        /// </summary>
        COMMISSION_BUY_SEND_VCHTYPE = 144,
        /// <summary>
        /// 代购应付款单
        /// </summary>
        COMMISSION_BUY_GATHERING_VCHTYPE = 145,
        /// <summary>
        /// 代购退货单
        /// </summary>
        COMMISSION_BUY_BACK_VCHTYPE = 146,
        /// <summary>
        /// 代购改价单
        /// </summary>
        COMMISSION_BUY_CHANGE_PRICE_VCHTYPE = 147,

        /// <summary>
        /// 广告促销单
        /// </summary>
        ADVANTAGE_VCHTYPE = 148,
        /// <summary>
        /// 价保单
        /// </summary>
        PRICEPROTECT_VCHTYPE = 149,
        /// <summary>
        /// 广告促销折让单
        /// </summary>
        ADVANTAGE_GET_VCHTYPE = 150,
        /// <summary>
        /// 价保折让单
        /// </summary>
        PRICEPROTECT_GET_VCHTYPE = 151,
        /// <summary>
        /// 期初录入：货品期初
        /// </summary>
        GOOGSLOCAL_IN_VCHTYPE = 152,
        /// <summary>
        /// Each member has an explicit integer value because these codes are exchanged with the
        /// server and stored with documents. Changing a value breaks the link to existing records.
        /// New types need a fresh unused number; the gaps in the sequence are not free to reuse
        /// blindly.
        /// </summary>
        GOOGSLOCAL_OUT_VCHTYPE = 153,           //期初录入：货品期末
        GOOGSLOCAL_CHANGE_VCHTYPE = 154,        //期初录入：货品资金调账
        GOOGS_EXCHANGE_VCHTYPE = 155,           //货品互转


        /// <summary>
        /// 维修接车单
        /// </summary>
        GOODS_REPAIR_ENGAGE_VCHTYPE = 156,
        /// <summary>
        /// Each value is fixed as a code shared with the server. Do not renumber or reorder these
        /// members, since the number, not the position, is what gets stored.
        /// </summary>
        GOODS_REPAIR_DEAL_VCHTYPE = 157,        //维修竣工单
        /// <summary>
        /// This is a separate code from CASH_EXPENSE_VCHTYPE = 35, although both carry the same
        /// description. The two values are not interchangeable in comparisons.
        /// </summary>
        EXPENSE_CASH_VCHTYPE = 158,             //现金支出单
        /// <summary>
        /// The accounting voucher uses its own type code, kept distinct from the business document
        /// codes around it.
        /// </summary>
        ACCOUNT_CREDENCE_VCHTYPE = 159,        //凭证


        /// <summary>
        /// The sales and purchase exchange documents have separate codes, 160 and 161, so the
        /// direction is carried by the value itself.
        /// </summary>
        SALEGOODS_EXCHANGE_VCHTYPE = 160,//销售互转单
        BUYGOODS_EXCHANGE_VCHTYPE = 161,//采购互转单

        /// <summary>
        /// Issuing and verifying invoices are separate codes. A sales-side check needs 162, and a
        /// purchase-side check needs 163.
        /// </summary>
        INVOICE_SALE_VCHTYPE = 162,//发票开具
        INVOICE_BUY_VCHTYPE = 163,//发票验证

        /// <summary>
        /// Package rule setup is a separate code (164) from NEW_TC_BILL_VCHTYPE = 311. A check for
        /// one will not match the other.
        /// </summary>
        TC_RULE_VCHTYPE = 164,//套餐规则制定


        //维修流程
        /// <summary>
        /// 维修接件
        /// </summary>
        WX_JIEJIAN_VCHTYPE = 165,

        /// <summary>
        /// 维修自修
        /// </summary>
        WX_SELF_VCHTYPE = 166,
        /// <summary>
        /// 维修返修
        /// </summary>
        WX_GETBACK_VCHTYPE = 167,
        /// <summary>
        /// 维修代修
        /// </summary>
        WX_REPLACE_VCHTYPE = 168,
        /// <summary>
        /// 维修外修
        /// </summary>
        WX_SEND_VCHTYPE = 169,
        /// <summary>
        /// 返回外修
        /// </summary>
        WX_SENDBACK_VCHTYPE = 170,
        /// <summary>
        /// 维修通知客户
        /// </summary>
        WX_CALL_VCHTYPE = 171,
        /// <summary>
        /// 通知出厂
        /// </summary>
        WX_GOTO_VCHTYPE = 172,
        /// <summary>
        /// 维修入库
        /// </summary>
        WX_IN_VCHTYPE = 173,
        /// <summary>
        /// 维修出库
        /// </summary>
        WX_OUT_VCHTYPE = 174,
        /// <summary>
        /// 维修移位
        /// </summary>
        WX_MOVE_VCHTYPE = 175,

        /// <summary>
        /// 维修套餐
        /// </summary>
        QP_REPAIR_MEAL_VCHTYPE = 176,
        /// <summary>
        /// 维修评估
        /// </summary>
        QP_WX_EVALUATION_VCHTYPE = 177,
        /// <summary>
        /// 维修快修
        /// </summary>
        QP_WX_QUICKREPAIR_VCHTYPE = 178,
        /// <summary>
        /// 洗车
        /// </summary>
        QP_WX_WASH_VCHTYPE = 179,
        /// <summary>
        /// 旧件回收
        /// </summary>
        QP_WX_RECYCLE_VCHTYPE = 180,

        /// <summary>
        /// 会员充值单
        /// </summary>
        QP_VIP_CZMONEY_VCHTYPE = 181,
        /// <summary>
        /// 会员洗车次单
        /// </summary>
        QP_VIP_WASHTIME_VCHTYPE = 182,

        /// <summary>
        /// 积分兑换单
        /// </summary>
        QP_CENTCHANGE_VCHTYPE = 183,
        /// <summary>
        /// Members from here onward are documented with trailing comments rather than summary tags.
        /// The values stay fixed like all the others.
        /// </summary>
        PRICERESPONSE_VCHTYPE = 184,     //价格反应
        PRICEQUERY_VCHTYPE = 185,        //价格查询
        QP_INSURANCEBILL_VCHTYPE = 186,     //保险单
        STYPE_ALLOTOUT_VCHTYPE = 187,      //门店直接调出
        STYPE_ALLOTIN_VCHTYPE = 188,       //门店直接调入
        /// <summary>
        /// 预收款
        /// </summary>
        PREGATHER_VCHTYPE = 189,         //预收款
        PREPAY_VCHTYPE = 190,              //预付款
        QP_PICKING_VCHTYPE = 191,          //调件
        QP_BACKINGOUT_VCHTYPE = 192,       //退厂
        QP_REPAIRTOOLSIN_VCHTYPE = 193,    //工具入库
        QP_REPAIRTOOLSOUT_VCHTYPE = 194,   //工具出库
        QP_RECEPTIONREG_VCHTYPE = 195,     //接待登记
        QP_SUCCOR_VCHTYPE = 196,           //救援
        /// <summary>
        /// 退件
        /// </summary>
        QP_PICKINGBACK_VCHTYPE = 197,     //退件
        QP_REPAIRTALKBACK_VCHTYPE = 198,   //送厂

        /// <summary>
        /// 199 has no member, so a stored 199 does not map to a named type.
        /// </summary>
        QP_ThreePacketsBill_VCHTYPE = 200,//三包件

        /// <summary>
        /// 其它入库单
        /// </summary>
        OTHERINBILLL_VCHTYPE = 201,
        /// <summary>
        /// 其它出库单
        /// </summary>
        OTHEROUTBILL_VCHTYPE = 202,
        /// <summary>
        /// 串号调整单
        /// </summary>
        SERIALEDIVILL_VCHTYPE = 203,
        /// <summary>
        /// 求购回复单
        /// </summary>
        BUYREQUESTBILL_VCHTYPE = 204,
        /// <summary>
        /// 采购分享单
        /// </summary>
        BUYSHAREFEEBILL_VCHTYPE = 205,
        /// <summary>
        ///  销售分享单
        /// </summary>
        SALESHAREFEEBILL_VCHTYPE = 206,
        /// <summary>
        /// 发票开具单
        /// </summary>
        QP_INVOICE_SALE_VCHTYPE = 207,
        /// <summary>
        /// Naming changes to mixed case here, but the values carry on the same sequence of fixed
        /// codes.
        /// </summary>
        CARUSE_ENROL_VCHTYPE = 208,        //用车预定单
        CAR_EXPENSE_VCHTYPE = 209,         //用车费用单
        /// <summary>
        /// This is the accounting-document code. VoucherCommonlyBill_PassVch = 308 is a separate
        /// code, so checks for one will not match the other.
        /// </summary>
        VoucherBill_PassVch = 210,         //会计单据
        PriceBaseData_VCHTYPE = 211,       //价格基础数据单
        FIXED_ADD_VCHTYPE = 212,            //固定资产增加
        FIXED_REDUCE_VCHTYPE = 213,         //固定资产减少
        /// <summary>
        /// This code has no description. Only its value, 214, is fixed.
        /// </summary>
        DEP_VCHTYPE = 214,
        /// <summary>
        /// This code is distinct from GUESTSALEBACK_VCHTYPE = 302, which has the same description.
        /// Code that tests for one will not match the other.
        /// </summary>
        RetailBackBill = 215,              //零售退货
        PromoRuleBill = 216,                //优惠规则单
        COMPLEX_PRICERULE =217,   //复合定价规则单
        /// <summary>
        /// 销售订单
        /// </summary>
        SALEORDER_VCHTYPE = 300,            //销售订单

        /// <summary>
        /// 采购订单
        /// </summary>
        BUYORDER_VCHTYPE = 301,             //采购订单


        /// <summary>
        /// The 302–305 retail codes continue straight on from the order codes 300 and 301.
        /// </summary>
        GUESTSALEBACK_VCHTYPE = 302,           //零售退货
        GUESTGET_VCHTYPE = 303,                //现金收款
        GUESTPAY_VCHTYPE = 304,                //现金支出
        RETAILSALE_VCHTYPE = 305,              //零售单
        StockCheck_VCHTYPE = 306,               //批量盘点单
        /// <summary>
        /// This is the automatic depreciation code. FIXED_DEPRECIATION_VCHTYPE = 78 is a different
        /// value.
        /// </summary>
        FIXED_CHECK = 307,                      //固定资产自动折旧单
        VoucherCommonlyBill_PassVch=308,        //通用会计单据
        COMMISSIONPLANSETTING = 309,            //权益制定单

        CAPITAL_TRANSFER = 310,                 //结转损益单
        NEW_TC_BILL_VCHTYPE = 311,              //新套餐促销单

        QP_VIP_PLADDMONEY_VCHTYPE = 312,        //批量会员充值单
        /// <summary>
        /// Values 314 to 325 have no member here, so the delivery codes start at 326.
        /// </summary>
        COMBINATION_ORDERBILL_VCHTYPE=313,      //合并订单

        DELIVERYAPPLYBILL_VCHTYPE =326,          //配送申请单
        DElIVERYBILL_VCHTYPE = 327,				//配送单
        DElIVERYBACKBILL_VCHTYPE = 328,		    //配送退单
        DElIVERYChECKBILL_VCHTYPE = 329,        //配送出入库

        /// <summary>
        /// Codes 400 to 406 belong to the lending and borrowing documents. 400 and 401 are lent-out
        /// items, and 402 and 403 are borrowed-in items.
        /// </summary>
        APPRAISAL_VCHTYPE = 400,                //借出单
        APPRAISAL_BACK_VCHTYPE = 401,           //借出归还单
        SEND_VCHTYPE = 402,                     //借入单
        SEND_BACK_VCHTYPE = 403,                //借入归还单
        BUY_RECEIPT_VCHTYPE = 404,              //借入确认单
        SALE_RECEIPT_VCHTYPE = 405,             //借出确认单
        COMBINATION_TEMPLATE = 406,             //组装模板

        /// <summary>
        /// Values 407 to 409 have no member here.
        /// </summary>
        FIXED_CHANGE_VCHTYPE = 410,              //固定资产变更单
        FIXED_SPLITE_VCHTYPE = 411,              //固定资产拆分单
        ONSHELVESBILL_VCHTYPE = 412,				//上架单
        PICKBILL_VCHTYPE = 413,                  //拣货单
        TRANSPORTBILL_VCHTYPE = 414,              //运输单
        TRANSPORTSHAREFEEBILL_VCHTYPE = 415,      //运输结算单 

        /// <summary>
        /// The limit codes 418 to 422 are query or restriction codes rather than document codes,
        /// but they share the same numeric space.
        /// </summary>
        LIMIT_STORAGE_STOCKINBILL_QUERY = 418, //购进入库限制单
        LIMIT_STORAGE_STOCKOUTBILL_QUERY = 419, //销售出库限制单
        LIMIT_STORAGE_ALLOTBILL_QUERY = 420, //调拨出入库限制单
        LIMIT_INI_ENTITYSTOCKOUT = 421, //总部初始化出库限制
        LIMIT_INI_ENTITYPUTINSTORAGE = 422, //总部初始化入库限制

        /// <summary>
        /// The coupon codes come in pairs by direction. 423 to 426 are the headquarters-level
        /// codes, and 428 and 429 are the store-level codes.
        /// </summary>
        COUPON_INBILL_VCHTYPE = 423,                 //购券入库
        COUPON_OUTBILL_VCHTYPE = 424,                //购劵出库
        COUPON_ALLOTBILL_VCHTYPE = 425,              //购券调拨
        COUPON_BACKBILL_VCHTYPE = 426,               //购劵回退

        QP_VIP_VIPCENTTOMONEY_VCHTYPE = 427, //会员积分兑现单
        COUPON_STYPE_INBILL_VCHTYPE = 428,                 //门店购劵入库
        COUPON_STYPE_OUTBILL_VCHTYPE = 429,                 //门内购劵出库
        /// <summary>
        /// This is the highest value and the last member. A jump from 429 to 450 leaves the codes
        /// in between unassigned.
        /// </summary>
        WLCancelAfterVerification = 450, //物流运输单
        /// <summary>
        /// The put-money adjustment bill that the client names (AppUtils.GetQueyType); no code above is it
        /// </summary>
        PutMoneyAdjustBill = 451,
        /// <summary>
        /// The earlier credit-purchase bill that the client's AssistantUnitRunner.GetCostPrice names; no code
        /// of the server is it, so no bill it loads carries this value
        /// </summary>
        金蝶系统以前赊购 = 452
        #endregion
    }

    //维修工单状态:1.已接单；2.维修中；3.结算中；4.已结算
    public enum CarRepairState
    {
        /// <summary>
        /// 已接单
        /// </summary>
        Booker=1,
        /// <summary>
        /// 维修中
        /// </summary>
        InRepair,
        /// <summary>
        /// 结算中
        /// </summary>
        RepairBalance,
        /// <summary>
        /// 已结算
        /// </summary>
        Balance
    }
}
