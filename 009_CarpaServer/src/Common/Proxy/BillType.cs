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
        /// This is the highest code that the server numbers. A jump from 429 to 450 leaves the codes
        /// in between unassigned.
        /// </summary>
        WLCancelAfterVerification = 450, //物流运输单

        // Other names of the members above, each read from its spelling, the member's comment, CommonUtils._vchUrl or the use named at its end.
        收款单 = GATHERING_VCHTYPE,  // comment of GATHERING_VCHTYPE
        Gather = GATHERING_VCHTYPE, GatheringBill = GATHERING_VCHTYPE, RT_GATHERING = GATHERING_VCHTYPE,  // spelling
        ExpenseHappenVouchType = EXPENSE_HAPPEN_VCHTYPE, RT_EXPENSE_HAPPEN = EXPENSE_HAPPEN_VCHTYPE,  // spelling
        BuyBack = BUYBACK_VCHTYPE, RT_BUY_BACK = BUYBACK_VCHTYPE,  // spelling
        BillOtherOut = LOSE_VCHTYPE,  // ClientBillUtils case "报损单", _vchUrl 9
        报损单 = LOSE_VCHTYPE,  // _vchUrl "报损单"
        LoseBill = LOSE_VCHTYPE, RT_LOSE = LOSE_VCHTYPE,  // spelling
        费用分摊单 = EXPENSE_ALLOCATE_VCHTYPE,  // comment of EXPENSE_ALLOCATE_VCHTYPE
        ExpenseAllocateVouchType = EXPENSE_ALLOCATE_VCHTYPE, RT_EXPENSE_ALLOCATE = EXPENSE_ALLOCATE_VCHTYPE,  // spelling
        销售单 = SALE_VCHTYPE,  // comment of SALE_VCHTYPE
        RT_SALE = SALE_VCHTYPE, SALE = SALE_VCHTYPE, Sale = SALE_VCHTYPE, SaleBill = SALE_VCHTYPE, SaleBillType = SALE_VCHTYPE, VchSalesBill = SALE_VCHTYPE, btSaleBill = SALE_VCHTYPE, sale11 = SALE_VCHTYPE,  // spelling
        CombinationSale = COMBINATION_SALEBILL_VCHTYPE, CombinationSaleBill = COMBINATION_SALEBILL_VCHTYPE,  // spelling
        BillOtherIn = GET_VCHTYPE,  // ClientBillUtils case "报溢单", _vchUrl 14
        报溢单 = GET_VCHTYPE,  // _vchUrl "报溢单"
        RT_GET = GET_VCHTYPE,  // spelling
        调拨单 = ALLOT_VCHTYPE,  // comment of ALLOT_VCHTYPE
        ALLOT = ALLOT_VCHTYPE, BILLALLOT = ALLOT_VCHTYPE, RT_ALLOT = ALLOT_VCHTYPE,  // spelling
        PriceAllot = PRICE_ALLOT_VCHTYPE, RT_PRICE_ALLOT = PRICE_ALLOT_VCHTYPE,  // spelling
        采购入库单 = BUY_VCHTYPE,  // comment of BUY_VCHTYPE
        采购单 = BUY_VCHTYPE,  // comment of BUY_VCHTYPE (005)
        BUY = BUY_VCHTYPE, Buy = BUY_VCHTYPE, BuyBill = BUY_VCHTYPE, RT_BUY = BUY_VCHTYPE, btBuyBill = BUY_VCHTYPE,  // spelling
        Cash_Expense = CASH_EXPENSE_VCHTYPE, RT_CASH_EXPENSE = CASH_EXPENSE_VCHTYPE,  // spelling
        费用单 = EXPENSE_VCHTYPE,  // comment of EXPENSE_VCHTYPE
        Bill_Expense = EXPENSE_VCHTYPE, RT_EXPENSE = EXPENSE_VCHTYPE,  // spelling
        RT_SALE_BACK = SALEBACK_VCHTYPE, SaleBack = SALEBACK_VCHTYPE, SaleBackBill = SALEBACK_VCHTYPE, VchSalesBackBill = SALEBACK_VCHTYPE,  // spelling
        CombinationSaleBack = COMBINATION_SALEBACKBILL_VCHTYPE,  // spelling
        成本调价单 = CHANGE_PRICE_VCHTYPE,  // _vchUrl "成本调价单"
        ChangePriceBill = CHANGE_PRICE_VCHTYPE, RT_CHANGE_PRICE = CHANGE_PRICE_VCHTYPE,  // spelling
        RT_FUNDSIN = PAYMENT_VCHTYPE,  // BillPrintLimitUtils "付款单"
        付款单 = PAYMENT_VCHTYPE,  // _vchUrl "付款单"
        Pay = PAYMENT_VCHTYPE, PayBill = PAYMENT_VCHTYPE,  // _vchUrl page Vch/PayBill
        BillPayment = PAYMENT_VCHTYPE,  // spelling
        BorrowBill = BORROW_VCHTYPE, RT_BORROW = BORROW_VCHTYPE,  // spelling
        RT_BORROWBACK = BORROWBACK_VCHTYPE,  // spelling
        Money_Change = MONEY_CHANGE_VCHTYPE, RT_MONEY_CHANGE = MONEY_CHANGE_VCHTYPE,  // spelling
        FixedDepreciationVouchType = FIXED_DEPRECIATION_VCHTYPE,  // spelling
        RT_FIXED_DEPRECIATION_BILL = FIXED_DEPRECIATION_VCHTYPE,  // spelling; its right is LIMIT_FIXED_DEPRECIATION_VCHTYPE_PRINT
        FixedBuyVouchType = FIXED_BUY_VCHTYPE, RT_FIXED_BUY = FIXED_BUY_VCHTYPE,  // spelling
        FixedSaleVouchType = FIXED_SALE_VCHTYPE, RT_FIXED_SALE = FIXED_SALE_VCHTYPE,  // spelling
        RT_LEND = LEND_VCHTYPE,  // spelling
        RT_LENDBACK = LENDBACK_VCHTYPE,  // spelling
        其他收入单 = OTHER_INCOME_VCHTYPE,  // comment of OTHER_INCOME_VCHTYPE (005)
        Other_Income = OTHER_INCOME_VCHTYPE, RT_OTHER_INCOME = OTHER_INCOME_VCHTYPE,  // spelling
        Gathering_Reduce = GETMONEY_REDUCE_VCHTYPE, RT_GATHERING_REDUCE = GETMONEY_REDUCE_VCHTYPE,  // _vchUrl page Vch/GatherReduceBill
        Gathering_Add = GETMONEY_ADD_VCHTYPE, RT_GATHERING_ADD = GETMONEY_ADD_VCHTYPE,  // _vchUrl page Vch/GatherAddBill
        GIVE_ME = GIVEME_VCHTYPE, RT_GIVEME = GIVEME_VCHTYPE,  // spelling
        Pay_Add = PUTMONEY_ADD_VCHTYPE, RT_PAY_ADD = PUTMONEY_ADD_VCHTYPE,  // _vchUrl page Vch/PayAddBill
        Pay_Reduce = PUTMONEY_REDUCE_VCHTYPE, RT_PAY_REDUCE = PUTMONEY_REDUCE_VCHTYPE,  // _vchUrl page Vch/PayReduceBill
        GIVE = GIVE_VCHTYPE, RT_GIVE = GIVE_VCHTYPE,  // spelling
        CommissionSaleSend = COMMISSION_SALE_SEND_VCHTYPE, CommissionSaleSendBill = COMMISSION_SALE_SEND_VCHTYPE, RT_COMMISSION_SALE_SEND = COMMISSION_SALE_SEND_VCHTYPE,  // spelling
        CommissionSaleGathering = COMMISSION_SALE_GATHERING_VCHTYPE, CommissionSaleGatheringBill = COMMISSION_SALE_GATHERING_VCHTYPE, RT_COMMISSION_SALE_GATHERING = COMMISSION_SALE_GATHERING_VCHTYPE,  // spelling
        CommissionSaleBack = COMMISSION_SALE_BACK_VCHTYPE, CommissionSaleBackBill = COMMISSION_SALE_BACK_VCHTYPE, RT_COMMISSION_SALE_BACK = COMMISSION_SALE_BACK_VCHTYPE,  // spelling
        CommissionSaleChangePriceBill = COMMISSION_SALE_CHANGE_PRICE_VCHTYPE, RT_COMMISSION_SALE_CHANGE_PRICE = COMMISSION_SALE_CHANGE_PRICE_VCHTYPE,  // spelling
        CommissionBuySend = COMMISSION_BUY_SEND_VCHTYPE, RT_COMMISSION_BUY_SEND = COMMISSION_BUY_SEND_VCHTYPE,  // spelling
        CommissionBuyGathering = COMMISSION_BUY_GATHERING_VCHTYPE, RT_COMMISSION_BUY_GATHERING = COMMISSION_BUY_GATHERING_VCHTYPE,  // spelling
        CommissionBuyBack = COMMISSION_BUY_BACK_VCHTYPE, RT_COMMISSION_BUY_BACK = COMMISSION_BUY_BACK_VCHTYPE,  // spelling
        RT_COMMISSION_BUY_CHANGE_PRICE = COMMISSION_BUY_CHANGE_PRICE_VCHTYPE,  // spelling
        RT_ADVANTAGE = ADVANTAGE_VCHTYPE,  // spelling
        Price_Protect = PRICEPROTECT_VCHTYPE, RT_PRICEPROTECT = PRICEPROTECT_VCHTYPE,  // spelling
        RT_ADVANTAGE_GET_VCH = ADVANTAGE_GET_VCHTYPE,  // spelling
        RT_PRICEPROTECT_GET = PRICEPROTECT_GET_VCHTYPE,  // spelling
        RT_ACCOUNT_CREDENCE = ACCOUNT_CREDENCE_VCHTYPE,  // spelling
        RT_SALE_GOODSEXCHANGE = SALEGOODS_EXCHANGE_VCHTYPE, SaleGoodsExchange = SALEGOODS_EXCHANGE_VCHTYPE,  // spelling
        BuyGoodsExchange = BUYGOODS_EXCHANGE_VCHTYPE, RT_BUY_GOODSEXCHANGE = BUYGOODS_EXCHANGE_VCHTYPE,  // spelling
        InvoiceBill = INVOICE_SALE_VCHTYPE,  // ClientBillUtils case "销售发票", _vchUrl 162
        RT_INVOICE_SALEBILL = INVOICE_SALE_VCHTYPE,  // spelling
        Buy_InvoiceBill = INVOICE_BUY_VCHTYPE,  // _vchUrl page Vch/BuyInvoiceBill
        RT_INVOICE_BUYBILL = INVOICE_BUY_VCHTYPE,  // spelling
        REPAIRRECEIVE = WX_JIEJIAN_VCHTYPE, REPAIR_RECEIVE = WX_JIEJIAN_VCHTYPE, RepairReceive = WX_JIEJIAN_VCHTYPE, RepairReceiveBill = WX_JIEJIAN_VCHTYPE,  // _vchUrl page Vch/RepairReceiveBill
        selfBillType = WX_SELF_VCHTYPE,  // ClientBillUtils case "维修单", _vchUrl 166
        REPAIR_SELF = WX_SELF_VCHTYPE,  // _vchUrl page Vch/RepairSelfBill
        RT_WX_SELF_BILL = WX_SELF_VCHTYPE,  // spelling
        REPAIR_GETBACK = WX_GETBACK_VCHTYPE,  // _vchUrl page Vch/RepairGetBackBill
        RT_WX_GETBACK_BILL = WX_GETBACK_VCHTYPE,  // spelling
        getBackBillType = WX_GETBACK_VCHTYPE,  // spelling without WX_; ClientBillUtils case right LIMIT_WX_GETBACK_BILL
        REPAIR_CHANGE = WX_REPLACE_VCHTYPE,  // _vchUrl page Vch/RepairChangeBill
        RT_WX_REPLACE_BILL = WX_REPLACE_VCHTYPE,  // spelling
        replaceBillType = WX_REPLACE_VCHTYPE,  // spelling without WX_; ClientBillUtils case right LIMIT_WX_REPLACE_BILL
        REPAIR_SEND = WX_SEND_VCHTYPE, RepairSendBill = WX_SEND_VCHTYPE,  // _vchUrl page Vch/RepairSendBill
        RT_WX_SEND_BILL = WX_SEND_VCHTYPE,  // spelling
        sendBillType = WX_SEND_VCHTYPE,  // spelling without WX_; ClientBillUtils case right LIMIT_WX_SEND_BILL
        REPAIR_SENDBACK = WX_SENDBACK_VCHTYPE,  // _vchUrl page Vch/RepairSendBackBill
        RT_WX_SENDBACK_BILL = WX_SENDBACK_VCHTYPE,  // spelling
        sendBackBillType = WX_SENDBACK_VCHTYPE,  // spelling without WX_; ClientBillUtils case right LIMIT_WX_SENDBACK_BILL
        REPAIR_CALL = WX_CALL_VCHTYPE,  // _vchUrl page Vch/RepairCallBill
        RT_WX_CALL_BILL = WX_CALL_VCHTYPE,  // spelling
        callBillType = WX_CALL_VCHTYPE,  // spelling without WX_; ClientBillUtils case right LIMIT_WX_CALL_BILL
        REPAIR_GOTO = WX_GOTO_VCHTYPE,  // _vchUrl page Vch/RepairGoToBill
        RT_WX_GOTO_BILL = WX_GOTO_VCHTYPE,  // spelling
        gotoBillType = WX_GOTO_VCHTYPE,  // spelling without WX_; ClientBillUtils case right LIMIT_WX_GOTO_BILL
        REPAIR_ALLOTIN = WX_IN_VCHTYPE,  // _vchUrl page Vch/RepairAllotInBill
        RT_WX_IN_BILL = WX_IN_VCHTYPE,  // spelling
        inBillType = WX_IN_VCHTYPE,  // spelling without WX_; ClientBillUtils case right LIMIT_WX_IN_BILL
        REPAIR_ALLOTOUT = WX_OUT_VCHTYPE,  // _vchUrl page Vch/RepairAllotOutBill
        RT_WX_OUT_BILL = WX_OUT_VCHTYPE,  // spelling
        outBillType = WX_OUT_VCHTYPE,  // spelling without WX_; ClientBillUtils case right LIMIT_WX_OUT_BILL
        REPAIR_ALLOT = WX_MOVE_VCHTYPE, Repair_Allot = WX_MOVE_VCHTYPE,  // _vchUrl page Vch/RepairAllotBill
        RT_WX_MOVE_BILL = WX_MOVE_VCHTYPE,  // spelling
        moveBillType = WX_MOVE_VCHTYPE,  // spelling without WX_; ClientBillUtils case right LIMIT_WX_MOVE_BILL
        SM_QP_REPAIR_INTPRICE = QP_WX_EVALUATION_VCHTYPE,  // _vchUrl page QP/Vch/QP_Repair_IntPriceBill
        RT_QP_FIRSTREPAIR = QP_WX_QUICKREPAIR_VCHTYPE,  // _vchUrl page QP/Vch/QP_FirstRepair_Bill
        VipAddMoneyBill = QP_VIP_CZMONEY_VCHTYPE,  // _vchUrl page QP/Nvip/VipAddMoneyBill
        会员充值单 = QP_VIP_CZMONEY_VCHTYPE,  // comment of QP_VIP_CZMONEY_VCHTYPE
        QP_CENTWORTHCHANGE = QP_CENTCHANGE_VCHTYPE,  // ClientBillUtils case "积分兑换单"
        SM_QP_CENTCHANGE = QP_CENTCHANGE_VCHTYPE,  // spelling
        QuotePrice = PRICERESPONSE_VCHTYPE,  // PriceTrackConfig flag "quotepricebill" (PriceRespone)
        PriceResponseType = PRICERESPONSE_VCHTYPE, ST_PRICERESPONSE = PRICERESPONSE_VCHTYPE,  // spelling
        AskPrice = PRICEQUERY_VCHTYPE,  // PriceTrackConfig flag "askpricebill" (PriceQuery)
        PriceQueryBillType = PRICEQUERY_VCHTYPE, ST_PRICEQUERY = PRICEQUERY_VCHTYPE,  // spelling
        RT_INSURANCEBILL = QP_INSURANCEBILL_VCHTYPE,  // _vchUrl page QP/Vch/InsuranceBill
        RT_STYPE_ALLOTOUT = STYPE_ALLOTOUT_VCHTYPE, StypeAllotOut = STYPE_ALLOTOUT_VCHTYPE,  // spelling
        RT_STYPE_ALLOTIN = STYPE_ALLOTIN_VCHTYPE, StypeAllotIn = STYPE_ALLOTIN_VCHTYPE,  // spelling
        预收款单 = PREGATHER_VCHTYPE,  // _vchUrl "预收款单"
        PreSettle = PREGATHER_VCHTYPE,  // _vchUrl page Vch/PreSettleBill
        RT_PREGATHER = PREGATHER_VCHTYPE,  // spelling
        预付款单 = PREPAY_VCHTYPE,  // _vchUrl "预付款单"
        PreSettlePay = PREPAY_VCHTYPE,  // _vchUrl page Vch/PreSettlePayBill
        RT_PREPAY = PREPAY_VCHTYPE,  // spelling
        RT_MATERIALOUTSTOCK = QP_PICKING_VCHTYPE,  // _vchUrl page QP/Vch/MaterialOutStock
        RT_BACKINGOUTBILL = QP_BACKINGOUT_VCHTYPE,  // _vchUrl page QP/Vch/BackingOutBill
        RT_TOOLINSTOCK = QP_REPAIRTOOLSIN_VCHTYPE,  // _vchUrl page QP/Vch/ToolInStockBill
        RT_TOOLOUTSTOCK = QP_REPAIRTOOLSOUT_VCHTYPE,  // _vchUrl page QP/Vch/ToolOutStockBill
        RT_QP_REPAIRBALANCEBILL = QP_RECEPTIONREG_VCHTYPE,  // _vchUrl page QP/Vch/RepairBalanceBill
        RT_QP_SUCCORBILL = QP_SUCCOR_VCHTYPE,  // spelling
        RT_MATERIALBACKSTOCK = QP_PICKINGBACK_VCHTYPE,  // _vchUrl page QP/Vch/MaterialBackStock
        RT_QP_REPAIRTALKBACK = QP_REPAIRTALKBACK_VCHTYPE,  // spelling
        AD_QP_THREEPACKETSBILL = QP_ThreePacketsBill_VCHTYPE,  // spelling
        其他入库单 = OTHERINBILLL_VCHTYPE,  // _vchUrl "其他入库单"
        OTHER_INBILL = OTHERINBILLL_VCHTYPE, RT_OTHERINBILL = OTHERINBILLL_VCHTYPE,  // _vchUrl page OtherInOutBill/OtherInBill
        N_Otherinbill = OTHERINBILLL_VCHTYPE,  // spelling
        其他出库单 = OTHEROUTBILL_VCHTYPE,  // _vchUrl "其他出库单"
        N_OTHEROUTBILL = OTHEROUTBILL_VCHTYPE, OTHER_OUT = OTHEROUTBILL_VCHTYPE, OtherOutBill = OTHEROUTBILL_VCHTYPE, RT_OTHEROUTBILL = OTHEROUTBILL_VCHTYPE,  // spelling
        RT_SERIALEDIVILL = SERIALEDIVILL_VCHTYPE, SerialEdiVill_vchType = SERIALEDIVILL_VCHTYPE,  // spelling
        BuyRequest = BUYREQUESTBILL_VCHTYPE, BuyRequestBillType = BUYREQUESTBILL_VCHTYPE, RT_BUYREQUEST = BUYREQUESTBILL_VCHTYPE,  // spelling
        BuyShareFeeBill = BUYSHAREFEEBILL_VCHTYPE, RT_BUYSHAREFEEBILL = BUYSHAREFEEBILL_VCHTYPE,  // spelling
        RT_SALESHAREFEEBILL = SALESHAREFEEBILL_VCHTYPE, SalesShareFeeBill = SALESHAREFEEBILL_VCHTYPE,  // spelling
        AD_QP_INVOICE_SALEBILL = QP_INVOICE_SALE_VCHTYPE,  // spelling
        Voucher = VoucherBill_PassVch,  // _vchUrl page AC/VoucherBill
        FixedAddBillType = FIXED_ADD_VCHTYPE, RT_FIXED_ADD = FIXED_ADD_VCHTYPE,  // spelling
        FixedReduceBillType = FIXED_REDUCE_VCHTYPE, RT_FIXED_REDUCE = FIXED_REDUCE_VCHTYPE,  // spelling
        RT_RETAILSALEBACK = RetailBackBill,  // BillPrintLimitUtils "零售退货"
        OverflowBill = RetailBackBill,  // ButtonClickRunner.doOldBill case "零售退货"
        RetailSaleBackBill = RetailBackBill,  // ClientBillUtils case "零售退货"
        零售退货 = RetailBackBill,  // comment of RetailBackBill, _vchUrl 215
        BT_SO_SELLORDER_AUDIT = SALEORDER_VCHTYPE,  // BillStatReortDetailAction "销售订单"
        QuoteAskBillType = SALEORDER_VCHTYPE,  // ClientBillUtils case "销售订单"
        RT_SALEORDER = SALEORDER_VCHTYPE, SALE_ORDER = SALEORDER_VCHTYPE, SaleOrder = SALEORDER_VCHTYPE, SaleOrderBill = SALEORDER_VCHTYPE, SalesOrder = SALEORDER_VCHTYPE, VchSalesOrderBill = SALEORDER_VCHTYPE,  // spelling
        BT_PO_ORDER_AUDIT = BUYORDER_VCHTYPE,  // BillStatReortDetailAction "采购订单"
        采购订单 = BUYORDER_VCHTYPE,  // comment of BUYORDER_VCHTYPE
        BUY_ORDER = BUYORDER_VCHTYPE, BuyOrder = BUYORDER_VCHTYPE, BuyOrderBillType = BUYORDER_VCHTYPE, RT_BUYORDER = BUYORDER_VCHTYPE,  // spelling
        Sotp03 = RETAILSALE_VCHTYPE,  // PrintRunner.SetAllowPrint "零售单"
        RETAILBILL_VCHTYPE = RETAILSALE_VCHTYPE, Retail = RETAILSALE_VCHTYPE, RetailBill = RETAILSALE_VCHTYPE,  // _vchUrl page Vch/RetailBill
        零售单 = RETAILSALE_VCHTYPE,  // comment of RETAILSALE_VCHTYPE
        BillRetail = RETAILSALE_VCHTYPE, RT_RETAILSALE = RETAILSALE_VCHTYPE, RetailSaleBill = RETAILSALE_VCHTYPE,  // spelling
        盘点单 = StockCheck_VCHTYPE,  // _vchUrl "盘点单"
        DoStockCheckBill = StockCheck_VCHTYPE,  // _vchUrl page Vch/DoStockCheckBill
        N_Stockcheckbill = StockCheck_VCHTYPE, STOCKCHECK = StockCheck_VCHTYPE, StockCheck = StockCheck_VCHTYPE,  // spelling
        资金调拨单 = CAPITAL_TRANSFER,  // _vchUrl "资金调拨单"
        CombinationSaleOrder = COMBINATION_ORDERBILL_VCHTYPE,  // PriceTrackConfig flag "combinationorderbill"
        DeliveryApply = DELIVERYAPPLYBILL_VCHTYPE,  // spelling
        DeliveryBill = DElIVERYBILL_VCHTYPE,  // spelling
        借出单 = APPRAISAL_VCHTYPE,  // comment of APPRAISAL_VCHTYPE
        Appraisal = APPRAISAL_VCHTYPE,  // spelling
        AppraisalBack = APPRAISAL_BACK_VCHTYPE,  // spelling
        StockBorrow = SEND_VCHTYPE,  // ClientBillUtils case "借入单"
        借入单 = SEND_VCHTYPE,  // comment of SEND_VCHTYPE
        Send = SEND_VCHTYPE,  // spelling
        SendBack = SEND_BACK_VCHTYPE, SendBackBill = SEND_BACK_VCHTYPE,  // spelling
        BuyReceipt = BUY_RECEIPT_VCHTYPE,  // spelling
        AD_STOCK_UPSHELVES = ONSHELVESBILL_VCHTYPE, StockUpShelves = ONSHELVESBILL_VCHTYPE,  // _vchUrl page Stock/StockUPShelves
        拣货单 = PICKBILL_VCHTYPE,  // comment of PICKBILL_VCHTYPE
        PickBill = PICKBILL_VCHTYPE,  // spelling
        StockAllot = LIMIT_STORAGE_ALLOTBILL_QUERY,  // _vchUrl page Stock/StockAllot
        优惠券入库单 = COUPON_INBILL_VCHTYPE,  // _vchUrl "优惠券入库单"
        CouponInBillType = COUPON_INBILL_VCHTYPE, RT_COUPON_IN_BILL = COUPON_INBILL_VCHTYPE,  // spelling
        CouponOutBillType = COUPON_OUTBILL_VCHTYPE, RT_COUPON_OUT_BILL = COUPON_OUTBILL_VCHTYPE,  // spelling
        CouponAllotBillType = COUPON_ALLOTBILL_VCHTYPE, RT_COUPON_ALLOT_BILL = COUPON_ALLOTBILL_VCHTYPE,  // spelling
        CouponBackBillType = COUPON_BACKBILL_VCHTYPE, RT_COUPON_BACK_BILL = COUPON_BACKBILL_VCHTYPE,  // spelling

        // The bill-type table (CarpaClient.BillTypeExt.GetBillTypes) pairs these abbreviations and names with their codes.
        LS = RETAILSALE_VCHTYPE, XD = SALEORDER_VCHTYPE, XK = SALE_VCHTYPE, ZHXK = COMBINATION_SALEBILL_VCHTYPE, XT = SALEBACK_VCHTYPE,
        ZHXT = COMBINATION_SALEBACKBILL_VCHTYPE, SS = COMMISSION_BUY_SEND_VCHTYPE, SJ = COMMISSION_BUY_GATHERING_VCHTYPE,
        ST = COMMISSION_BUY_BACK_VCHTYPE, SI = COMMISSION_BUY_CHANGE_PRICE_VCHTYPE, WF = COMMISSION_SALE_SEND_VCHTYPE,
        WJ = COMMISSION_SALE_GATHERING_VCHTYPE, WT = COMMISSION_SALE_BACK_VCHTYPE, WI = COMMISSION_SALE_CHANGE_PRICE_VCHTYPE, JD = BUYORDER_VCHTYPE,
        JK = BUY_VCHTYPE, JT = BUYBACK_VCHTYPE, CZ = PRODUCE_VCHTYPE, YZ = GETMONEY_ADD_VCHTYPE, YJ = GETMONEY_REDUCE_VCHTYPE,
        FZ = PUTMONEY_ADD_VCHTYPE, FJ = PUTMONEY_REDUCE_VCHTYPE, FY = EXPENSE_VCHTYPE, QS = OTHER_INCOME_VCHTYPE, ZK = MONEY_CHANGE_VCHTYPE,
        GG = FIXED_BUY_VCHTYPE, GB = FIXED_SALE_VCHTYPE, FQ = ADVANTAGE_VCHTYPE, JB = PRICEPROTECT_VCHTYPE, HQ = ADVANTAGE_GET_VCHTYPE,
        JG = PRICEPROTECT_GET_VCHTYPE, XF = EXPENSE_CASH_VCHTYPE, XH = SALEGOODS_EXCHANGE_VCHTYPE, XFP = INVOICE_SALE_VCHTYPE,
        CFP = INVOICE_BUY_VCHTYPE, WJJ = WX_JIEJIAN_VCHTYPE, WWX = WX_SELF_VCHTYPE, WQJ = WX_GETBACK_VCHTYPE, WGH = WX_REPLACE_VCHTYPE, WSX = WX_SEND_VCHTYPE,
        WSF = WX_SENDBACK_VCHTYPE, WSW = WX_GOTO_VCHTYPE, WGJ = QP_WX_EVALUATION_VCHTYPE, HS = QP_WX_RECYCLE_VCHTYPE, CCD = QP_VIP_WASHTIME_VCHTYPE,
        CZD = QP_VIP_CZMONEY_VCHTYPE, JFD = QP_CENTCHANGE_VCHTYPE, BJD = PRICERESPONSE_VCHTYPE, XJD = PRICEQUERY_VCHTYPE,
        LP = QP_INSURANCEBILL_VCHTYPE, LLD = QP_PICKING_VCHTYPE, GJR = QP_REPAIRTOOLSIN_VCHTYPE, GJC = QP_REPAIRTOOLSOUT_VCHTYPE,
        JYD = QP_SUCCOR_VCHTYPE, LLT = QP_PICKINGBACK_VCHTYPE, WXHF = QP_REPAIRTALKBACK_VCHTYPE, SPD = QP_ThreePacketsBill_VCHTYPE,
        QG = BUYREQUESTBILL_VCHTYPE, CLSY = CARUSE_ENROL_VCHTYPE, CLFY = CAR_EXPENSE_VCHTYPE, RB = RetailBackBill, GR = APPRAISAL_VCHTYPE,
        GT = APPRAISAL_BACK_VCHTYPE, FC = SEND_VCHTYPE, FCT = SEND_BACK_VCHTYPE, CZG = BUY_RECEIPT_VCHTYPE, XFH = SALE_RECEIPT_VCHTYPE,
        // CH: the table names 借出还回 (88) and 采购换货单 (161) CH; IsDoubleGrid, IsPriceTrackBuyBill and isHasAtype read it as 采购换货单 (the A of AB2EKKP).
        CH = BUYGOODS_EXCHANGE_VCHTYPE,
        调价单 = CHANGE_PRICE_VCHTYPE, 库存盘点 = StockCheck_VCHTYPE, 调价单据 = CHANGE_PRICE_VCHTYPE, 调拨申请单 = POS_ALLOTAPPLY_VCHTYPE, 采购入库 = BUY_VCHTYPE, 销售出库 = SALE_VCHTYPE,
        销售退货 = SALEBACK_VCHTYPE, 零售 = RETAILSALE_VCHTYPE, 零售单据 = RETAILSALE_VCHTYPE, 单据类型_采购退货单 = BUYBACK_VCHTYPE,  // the table's names, one with 单/单据 more or less (调价单 TJ 57, 调拨申请 22, 库存盘点 306)
        StockTransfer = ALLOT_VCHTYPE,  // VchType.StockTransfer (StockBill "调拨单"): one name, one code
        // Items of the bill page's kind drop-down (GoodsBill.BillType is its SelectedIndex, the bill's "billtype"), read where files branch on
        // both: PrintRunner takes the pre-tax total for billtype 1 where SaleBillPage does for Test, and SetColumnLimit hides no tax column for
        // Blue; MyAuditAction passes 0 to CheckMutiKtype where GoodsPage.ColumnsAndStock reads Bill, the normal bill, whose default discount GoodsPage.SelectorHelpers shows (Green).
        Bill = 0, Green = Bill, Test = 1, Blue = Test,

        // No file numbers the codes below: each is a code of its own, from 1001 on, above every bill code a file states (997, ShowBillHelper).
        PutMoneyAdjustBill = 1001, 金蝶系统以前赊购 = 1002, ADPriceOrder = 1003, ADPricingAdjust = 1004, ADTender = 1005,
        AD_BTYPEBILL_BUYTEMPESINVOICEBILL = 1006, AD_BTYPEBILL_SALESENDPTYPEINVOICEBILL = 1007, AD_BUYBILL_TEMPESBACKBILL = 1008, AD_BUYBILL_TEMPESSTORAGEBILL = 1009, AD_COMBSET_ORDERBILL = 1010,
        AD_COMBSET_OUTORDERBILL = 1011, AD_COMBSET_RETURNORDERBILL = 1012, AD_SALEBILL_SENDPTYPEBACKBILL = 1013, AD_SALEBILL_SENDPTYPEOUTBILL = 1014, AD_STOCK_DISTRIBUTION = 1015,
        AD_STOCK_PICKING = 1016, AD_TELLER_FUNDSMOVEBILL = 1017, APPOINTMENT_VCHTYPE = 1018, APTOTALSEARCH = 1019, ARTICLERETUR_VCHTYPE = 1020,
        ARTOTALSEARCH = 1021, ASSEMBLE = 1022, ASSEMBLINGBILL = 1023, ASSEMBLY_BILL = 1024, ASSEMBLY_VSALE = 1025,
        Ac_VoucherCommonlyBill = 1026, AccountCreditVouchType = 1027, AccountCreditplan = 1028, AdSeasonCorpStockBuy = 1029, Adjust = 1030,
        Allocation = 1031, AllotWarn = 1032, AmendmentBill = 1033, AmountOutStockBill = 1034, AppraisalBillBack = 1035,
        ArapCharge = 1036, AssembleReport = 1037, AssemblyBill = 1038, AssemsBill = 1039, AttemperBill = 1040,
        AuditedSale_Resolve = 1041, BACKBILL_VCHTYPE = 1042, BACKTICKET_VCHTYPE = 1043, BACK_FREEZE_CHARGE_OFF = 1044, BACK_FREEZE_CHARGE_OFF_SALE = 1045,
        BILLTYPE_BROKEN_CONVERSION = 1046, BILLTYPE_DF_WCNB = 1047, BILLTYPE_DF_WCWM = 1048, BILLTYPE_SP_CHECK = 1049, BILLTYPE_SP_DATECHECK = 1050,
        BILLTYPE_SP_TRANSFER = 1051, BILLTYPE_SUPER_BORROW_IN = 1052, BILLTYPE_TRANSFER_OUT = 1053, BILLTYPE_TRANSFER_STOCK = 1054, BILLTYPE_TRA_DETAIL = 1055,
        BILLTYPE_ZZDB = 1056, BORROW_STOCK = 1058, BT1210 = 1059, BTFD = 1060,
        BT_FM_EXPORT_BUY_AUDIT = 1061, BT_FM_EXPORT_SELL_AUDIT = 1062, BT_MA_IN_APPROCH_AUDIT = 1063, BT_MA_IN_AUDIT = 1064, BT_MA_OUT_AUDIT = 1065,
        BT_PO_BUY_AUDIT = 1066, BT_PO_BUY_RETURN_AUDIT = 1067, BT_SO_SELLOUT_RETURN_AUDIT = 1068, BT_SO_SELLOUT_STOCK_AUDIT = 1069, BUY_DELIVERY_COST = 1070,
        BUY_HOLD = 1071, BUY_INPUT = 1072, BUY_PLAN = 1073, BUY_REJECT = 1074, BUY_RETURN = 1075,
        BalanceAssembly = 1076, BalanceBill = 1077, BalanceCheck = 1078, BalanceInput = 1079, BalanceOutput = 1080,
        BalanceProcess = 1081, BalanceSplit = 1082, Balance_Cost = 1083, BankIncomeOrExpenseBill = 1084, BarRelieveBill = 1085,
        BatchStoredBillType = 1086, BillAddTicheng = 1088, BillBalanceAccount = 1089, BillCGO = 1090,
        BillCgddxq = 1091, BillCgfp = 1092, BillCgjsRet = 1093, BillConsign = 1094, BillDelReg = 1095,
        BillFKD = 1096, BillIn = 1097, BillMaintain = 1098, BillMaintainRet = 1099, BillOtherInAssetValue = 1100,
        BillOut = 1101, BillPosSale = 1102, BillPosSaleRet = 1103, BillPrice = 1104, BillPyd = 1105,
        BillQksyd = 1106, BillRepair = 1107, BillRepairRet = 1108, BillRk = 1109, BillSKD = 1110,
        BillSOTP04 = 1111, BillSPPF = 1112, BillSYJSyj = 1113, BillService = 1114, BillServiceRet = 1115,
        BillSoc = 1116, BillSotpRet = 1117, BillSsyj = 1118, BillSsyjRet = 1119, BillSyyj = 1120,
        BillTypeBasicSale = 1121, BillTypeBasicShare = 1122, BillTypePurchaseBack = 1123, BillTypePurchaseMove = 1124, BillTypePurchaseOrder = 1125,
        BillTypeSaleOrder = 1126, BillXsddxq = 1127, BillXsfp = 1128, BillXsjs = 1129, BillZV = 1130,
        BillZj = 1131, BillZt = 1132, BillZtRet = 1133, Bill_ASSEMBLINGBILL = 1134, Bill_OperationPrice = 1135,
        Bill_PRODUCTMAT = 1136, Bill_PalletCheckBill = 1137, Bill_TURNMATEAIL = 1138, Bill_USINGTURN = 1139, Bill_USINGTURNRET = 1140,
        Bill_WASTEMAT = 1141, BreakBill = 1143, BringLadingBill = 1144, BusinessTrip = 1145,
        BuyChange = 1146, BuyConsign = 1147, BuyOutBill = 1148, BuyReturnBill = 1149, BuyReturnOutBill = 1150,
        BuySalePurchesBill = 1151, BuySeriesInvoiceBill = 1152, BuyTempesBackBill = 1153, BuyTempesStorageBill = 1154, BuyaskBill = 1155,
        CHECK = 1159, CHECKIN_VCHTYPE = 1160,
        CHECKOUT_VCHTYPE = 1161, CHECK_ASSEMBLY = 1162, CHECK_DEMOLITION = 1163, CHECK_FLIT_IN = 1164, CHECK_FLIT_OUT = 1165,
        CM_REPAIR = 1168, COLLECTION_TRANSFERBILL = 1169, COMBINATION = 1170,
        COST_CHANGE_SHEET = 1171, CRM_CONSULT = 1172, CRM_CONSULT_BACK = 1173, CRM_MAINTAIN = 1174, CString16 = 1175,
        CString160 = 1176, CString161 = 1177, CString187 = 1178, CString188 = 1179, CString195 = 1180,
        CString196 = 1181, CString412 = 1182, CString413 = 1183, CString414 = 1184, 
        Cash = 1188, CashDeposit = 1189, CashDepositRewardsCard = 1190,
        CashWithdrawal = 1191, CashWithdrawalRewardsCard = 1192, CgdbGm = 1193, Cgjs = 1194, ChangePriceV = 1195,
        Charge = 1196, CheckCount = 1197, CheckStockBill = 1198, CombSetOutOrderType = 1199, CombSetReturnOrderType = 1200,
        CombSetType = 1201, Combination = 1202, CombinationBill = 1203, CombinationProductSetBill = 1204, CommissionPurchaseBackBill = 1205,
        CommissionPurchaseChangePriceBill = 1206, CommissionPurchaseGatheringBill = 1207, CommissionPurchaseSendBill = 1208, CommissionSaleBill = 1209, Common = 1210,
        ConsignmentOutInStockBill = 1211, ConsignmentReturnsBill = 1212, CostAdjustBill = 1213, CostChange = 1214, CouponOutGift = 1215,
        DBCk = 1216, DBLPaymentReceipt = 1217, DBLSupplierSettlement = 1218, DBRk = 1219, DISASSEMBLY_BILL = 1220,
        DISASSEMBLY_VSALE = 1221, DISMANTLING_BILL = 1222, DataImportTicheng = 1223, DbBill = 1224, Deal = 1225,
        DealCommission = 1226, DealCommissionRet = 1227, DeliverGoodsType = 1228, DeliveryQuotation = 1229, DeliveryShip = 1230,
        Demdcut = 1231, Demdcut_Apply = 1232, DetachedNumber = 1233, DiffRpt = 1234, DirectSale = 1235,
        Direct_Sales = 1236, DisassemsBill = 1237, DraftBill = 1238, DrugsBill = 1239, DynamicBtypeBill = 1240,
        ENTRYBILL_VCHTYPE = 1241, EXCHANGEBACK_VCHTYPE = 1242, EXCHANGEIN_VCHTYPE = 1243, EXCHANGEIN_VOUCHER = 1244, EXCHANGEON_VCHTYPE = 1245,
        EXCHANGEOUT_VOUCHER = 1246, EXTENDEDREPAIRIN_VCHTYPE = 1247, ElectronicPriceLabel = 1248, EngageBillType = 1249, EnhanceBusinessBill = 1250,
        EquipStockOut = 1251, EscortCodePrint = 1252, ExchangeBill = 1253, ExchangeCh = 1254, ExchangeInBill = 1255,
        ExchangeOutBill = 1256, Export = 1257, FACTURE_PURCHASE = 1258, FACTURE_RSALE = 1259, FACTURE_VSALE = 1260,
        FIXED_ASSETS_DEPRECIATION = 1263, FIXED_ASSETS_DEPRECIATION_SCDZD = 1264, FIXED_ASSETS_REPAIR = 1265,
        FREEZE_CHARGE_OFF = 1268, FREEZE_CHARGE_OFF_SALE = 1269, 
        FactoryImportTicheng = 1272, FdBill = 1273, FdBillCh = 1274, FixedDepreciationBillType = 1275,
        Fkd = 1276, Flow = 1277, FormatBill = 1278, FormulaBill = 1279, 
        GIN_VCHTYPE = 1282, GIVED = 1283, 
        GOUT_VCHTYPE = 1286, GetReviseApplyBill = 1289, GoldBill = 1290,
        GoldInventoryTransfer = 1291, GoodsBillAddPack = 1292, GoodsIn = 1293, GroupGoldBill = 1295,
        HBBJD = 1296, HOLD = 1297, IMOVEBILL_VCHTYPE = 1300,
        INITORENTERINVENTORY_YHJ = 1301, INPAIRITCKET_VCHTYPE = 1302, INREPAIR_VCHTYPE = 1303, INTEMP = 1304, IP = 1305,
        IbSaleBill = 1306, InBill = 1307, InCheck = 1308, InCheckAllCancel = 1309, InCheckCancel = 1310,
        InCheckInto = 1311, InDepository = 1312, InitPurChase = 1313, InitSale = 1314, InitSaleBill = 1315,
        InnerStockPierceBill = 1316, InventRpt = 1317, InventoryAdjust = 1318, InventoryAdjustOut = 1319, InventoryBill = 1320,
        InvoicePurchase = 1321, 
        JobIN = 1329, KeWaiPeiChuan = 1330,
        LOAD = 1333, 
        LabelPrint = 1336, LeisureReport = 1337, LoadOrderSaleCombination = 1338, LpinviteBidPlan = 1339, MARKETING_ORGANIZATION = 1340,
        MDBill = 1341, MDBillCh = 1342, MDOrderBill = 1343, MDPtypeQuery = 1344, MDRetailBill = 1345,
        MODELS = 1346, MOVE = 1347, MOVEMONEYBILL = 1348, MaterialConsumption = 1349, MeasureBill = 1350,
        MessDealingsPurchaseBill = 1351, MessDealingsSellBill = 1352, Money = 1353, MoveBill = 1354, N_ORDERadjustment = 1355,
        N_Purchasebillret = 1356, N_Ywda = 1357, N_Ywdb = 1358, NewAllotWarn = 1359, NoSaleApplyBill = 1360,
        NoTaxType = 1361, Normal = 1362, OET_PBILL = 1363, OET_PORDER = 1364, OET_SBILL = 1365,
        OET_SORDER = 1366, OFFER_PURCHASE_BACK = 1367, OFFER_WAYMEND = 1368, OMSales = 1369, OUTREPAIR_VCHTYPE = 1370,
        OUTSNSETBILL_VCHTYPE = 1371, OUT_STORE = 1372, OpenBalanceAssemble = 1373, OpenInventory = 1374, Order = 1375,
        OrderBill = 1376, OrderCh = 1377, OrderEnquiryPrice = 1378, OrderGather = 1379, OutBill = 1380,
        OutCheckAllCancel = 1381, OutCheckCancel = 1382, OutCheckInfo = 1383, OutCheckInto = 1384, OutRetailBill = 1385,
        OutSale = 1386, OutStockBill = 1387, PACKING = 1388, PAIROUTTICKET_VCHTYPE = 1389, PBKD = 1390,
        PERSONALCOLLAR_VOUCHER = 1391, POBK = 1392, POSA = 1393, POSBigPurchaseRetail = 1394, POSBigPurchaseWholesale = 1395,
        POSBigWholesale = 1396, POSDelivery = 1397, POSFP = 1398, POSO = 1399, POSPurchaseRetail = 1400,
        POSPurchaseRetailReject = 1401, POSPurchaseWholesale = 1402, POSPurchaseWholesaleReject = 1403, POSRFP = 1404, POSRetail = 1405,
        POSRetailReject = 1406, POSWholesale = 1407, POSWholesaleReject = 1408, POSZ = 1409, POS_LOSEPAYMENTORDER = 1410,
        POS_ORDERALLOCATION = 1411, POS_ORDERSALE = 1412, POS_RETAIL = 1413, POS_SALES = 1414, PRIVATE_SALES = 1415,
        PRODUCTMAT = 1416, PROVIDER_RESHIPMENT = 1417, PROVIDER_RETURN = 1418, PSMYB = 1419, PURCHARSE_FOR_STAGE_FOREIGN = 1420,
        PURCHASE = 1421, PURCHASECHANGEPRICE_VOUCHER = 1422, PURCHASECHARGEOFF_VOUCHER = 1423, PURCHASERETURN_VOUCHER = 1424, PURCHASE_QUOTATION = 1425,
        PURCHASE_QUOTE = 1426, PURCHASE_QUOTE_ASK = 1427, PURCHASE_VOUCHER = 1428, PUR_SERIAL = 1429, P_ReceiveBill = 1430,
        PackagingCostSingle = 1431, PackagingXSingle = 1432, PaymentReceipt = 1433, PoAskdocumentid = 1434, PosSaleBill = 1435,
        Pregather_Add = 1436, Prepay_Add = 1437, PriceAdjust = 1438, PriceAdjustBill = 1439, PriceNoTax = 1440,
        Price_Protect_Apply = 1441, PricingAdjust = 1442, PricingVouchers = 1443, PrimaryIncome = 1444, PrimaryPay = 1445,
        ProductDraftBill = 1446, ProductOutBill = 1447, ProductionIncidentBill = 1448, PtypepriceaskBill = 1449, PurReturnGub = 1450,
        Purch_Apply = 1451, Purchase = 1452, PurchaseAllot = 1453, PurchaseApplyBill = 1454, PurchaseBd = 1455,
        PurchaseBill = 1456, PurchaseBillEX = 1457, PurchaseBillType = 1458, PurchaseCashBill = 1459, PurchaseContract = 1460,
        PurchaseDemand = 1461, PurchaseDemandEx = 1462, PurchaseHandReturn = 1463, PurchaseInnerApplyBill = 1464, PurchaseIsoOrder = 1465,
        PurchaseNotify = 1466, PurchaseOrder = 1467, PurchaseOrderInStockBill = 1468, PurchasePlan = 1469, PurchaseProxyPlanBill = 1470,
        PurchaseReject = 1471, PurchaseReplaceType = 1472, PurchaseReturn = 1473, PurchaseReturnBillType = 1474, PurchaseReturnWarehouse = 1475,
        PurchaseSaleExpress = 1476, PurchaseWarehouse = 1477, PurchaseWarehouseDetail = 1478, QP_VIPCZ = 1480,
        QpSale = 1482, QuoteBill = 1483, REOUT_VCHTYPE = 1485,
        REPAIREXCHANGE_VCHTYPE = 1486, REPAIRINTICKET_VCHTYPE = 1487, REPAIRIN_VCHTYPE = 1488, REPAIROUTTICKET_VCHTYPE = 1489, REPAIROUT_VCHTYPE = 1490,
        REPAIR_WX = 1491, REPLIES = 1492, REP_STOCK = 1493, REP_USE = 1494, RERUN_VCHTYPE = 1495,
        RETAILBACKDIGEST_VCHTYPE = 1496, RETAILDIGEST_VCHTYPE = 1497, RETURNED_PURCHASE = 1498, RT_AUTO_EXPENSE_BILL = 1499, RT_AUTO_USEBILL = 1500,
        RT_FIXED_DEPRECIATION = 1501, RT_PRODUCT = 1502, RT_QP_CALLBACK = 1503, RT_QP_CARWASH = 1504, RT_VOURCH = 1505,
        RT_WX_ENGAGE_BILL = 1506, RebateBill = 1507, ReceiptNoticeBill = 1508, ReceiveGoodsType = 1509, ReceivedOrder = 1510,
        ReceivedRequestOrder = 1511, ReceivedReturnOrder = 1512, RefundBill = 1513, Regime = 1514, Repair = 1515,
        RepairBill = 1516, Repair_Consume = 1517, Repair_Give = 1518, Repair_Makeup = 1519, Repair_Order = 1520,
        RequestPurchase = 1521, RequestSaleEx = 1522, RequireSaleApplyBill = 1523, RequiretReturn = 1524, RestBill = 1525,
        RetailPickBill = 1526, RetailReturn = 1527, RetailReturnPickBill = 1528, RetalRebates = 1529, RetalSell = 1530,
        Return = 1531, ReturnReceive = 1532, Return_Purch_Appl = 1533, SALE_CONFIRM = 1534, SALE_DELIVERY_COST = 1535,
        SALE_FOR_STAGE_FOREIGN = 1536, SALE_HOLD = 1537, SALE_LOAN = 1538, SALE_LOAN_REJECT = 1539, SALE_ORDER_RETURN = 1540,
        SALE_OUTPUT = 1541, SALE_PLAN = 1542, SALE_QUOTE = 1543, SALE_REJECT = 1544, SALE_RETURN = 1545,
        SALE_SALEMUSTER = 1546, SALE_STORECOST = 1547, SAL_CHANGE = 1548, SAL_CONTRACT = 1549, SBKD = 1550,
        SC_Insp_Bill = 1551, SEARCH = 1552, SELLBACKBILL_VCHTYPE = 1553, SELLBILL_VCHTYPE = 1554, SELLDIGEST_VCHTYPE = 1555,
        SELLTICKET_VCHTYPE = 1556, SHAREFEEBILL = 1557, SHAREFEEBILL_RSCOST = 1558, SHOP = 1559, SHOPING_DELIVERY_COST = 1560,
        SHOP_STOCKOUT = 1561, SLAVERIU_APPLY = 1564, SM_INCENTIVEBILL = 1565,
        SM_MEMBERSHIP_BATCHSTOREDBILL = 1566, SM_QP_VIPCZ = 1567, SM_QP_VIPXCCZ = 1568, SOBILL = 1569, SP = 1570,
        SPURCHASE = 1572, SPURCHASERED = 1573, 
        STKIOVOUCHER_QUERY = 1576, STOCKADJUNG = 1577, STOCKINBILL = 1578, STOCKOUTBILL = 1579, STORAGE_BREAKAGE = 1580,
        STORAGE_DELIVERY = 1581, STORAGE_OVERFLOW = 1582, STORAGE_RECEIPT = 1583, S_CHECK = 1584, S_CHECK_ASSEMBLY = 1585,
        S_CHECK_DEMOLITION = 1586, S_CHECK_FLIT_IN = 1587, S_CHECK_FLIT_OUT = 1588, S_LendBill = 1589, SaleAllot = 1590,
        SaleApplyBill = 1591, SaleApplyReturnBill = 1592, SaleBd = 1593, SaleBuyPurchesBill = 1594, SaleCheck = 1595,
        SaleCheckAllCancel = 1596, SaleCheckCancel = 1597, SaleCombinationOrder = 1598, SaleConsign = 1599, SaleCorrectBill = 1600,
        SaleDemand = 1601, SaleDemandEx = 1602, SaleInnerReturnApplyBill = 1603, SaleInvoiceEX = 1604, SalePay = 1605,
        SaleQuoteAsk = 1606, SaleReplaceType = 1607, SaleRetail = 1608, SaleRetailBill = 1609, SaleReturn = 1610,
        SaleReturnBill = 1611, SaleSendPtypeBackBill = 1612, SaleSendPtypeOutBill = 1613, SaleinnerApplyBill = 1614, SalesAdviceBill = 1615,
        SalesContract = 1616, SalesNotify = 1617, SalesOrderConfig = 1618, SalesOrderStockOutBill = 1619, SalesOutStockStatistics = 1620,
        SalesQuota = 1621, SalesReturnBill = 1622, SalesReturnBillType = 1623, SalesReturnInStockBill = 1624, SalesReturnOut = 1625,
        SalesSendPtypeInvoiceBill = 1626, SalesWarehouse = 1627, SalesWarehuseBill = 1628, SellReceipt = 1629, SendRest = 1630,
        Send_Retail = 1631, SerialTransfer = 1632, SerialedivilleType = 1633, SettleappAskBill = 1634, SingleZero_CheckBill = 1635,
        SnAffirmOrder = 1636, Sotp06 = 1637, Sotp07 = 1638, Sotp12 = 1639, Sotp12XSO = 1640,
        Sotp27 = 1641, StkIn = 1642, StockAssetValueReduce = 1643, StockBackBorrow = 1644, StockBackReturn = 1645,
        StockCensusBill = 1646, StockCensusCh = 1647, StockChange = 1648, StockChangeDist = 1649, StockChangeOut = 1650,
        StockChangeRequest = 1651, StockChanging = 1652, StockChangingOut = 1653, StockCheckProfitBill = 1654, StockChecking = 1655,
        StockDecyNotReturn = 1656, StockDistribution = 1657, StockOverflow = 1658, StockPicking = 1659, StockQueryBill = 1660,
        StockRetailQueryBill = 1661, StockReturn = 1662, StockTakingPlanBill = 1663, StockTakingReceiveBill = 1664, StockTransVoucher = 1665,
        StockTransferBill = 1667, StockTransferah3Bill = 1668, StocketransferWayBillBill = 1669, StocksCheckSingle = 1670,
        StorageAllotBill = 1671, StorageBill = 1672, SubsiteRequirements = 1673, SupplierSettlement = 1674, TALLY = 1675,
        TALLY_GO = 1676, TALLY_RETURN = 1677, TL = 1678, TRANSFER_VOUCHER = 1679, Tax = 1680,
        TcBillData = 1681, Token = 1683, TranLogisticsIn = 1684, TranLogisticsOut = 1685,
        TransferBill = 1686, TransverseCh = 1687, TransverseOut = 1688, UOEXDeliveryOrder = 1689, UOEXStockCheck = 1690,
        USE_STOCK = 1691, Uasf = 1692, Uasr = 1693, VchCashSalesBill = 1694, VchChangeGoodsBill = 1695,
        VchDSChangePriceBill = 1696, VchGoodsCheckAdjustBill = 1697, VchGoodsCheckBill = 1698, VchTransferGoodsBill = 1699, Vch_AllotApply = 1700,
        Vch_WkFormula = 1701, Vch_WkTicket = 1702, Vch_stockin_ReplacePrice = 1703, Vch_stockout_Loss = 1704, Vch_stockout_MoveSale = 1705,
        Vch_stockout_ReplacePrice = 1706, Vch_stockout_Transform = 1707, Vehicle = 1708, VichoderCustomerEX = 1709, VichoderSupplierEX = 1710,
        VipCardRecord = 1711, VipCentToMoneyBill = 1712, VipCharge = 1713, WASTEMAT = 1714, WEnhanceBusinessBill = 1715,
        
        
        WXBill = 1727, WXJJD = 1729, WYHBD = 1730,
        WYSHDH = 1731, WholesaleCoupons = 1732, WithdrawalBill = 1733, 
        
        
        ZJDyh = 1746, drafting_advantage_bill = 1748, sale_Consignment = 1750,
        ssdhd = 1751, ssthd = 1752, POS_特价调整单 = 1753, POS零售 = 1754, 价格调整单 = 1755,
        优惠券入库退货单 = 1756, 优惠券发放退货录入单 = 1757, 会员充扣单 = 1758, 会员扣款单 = 1759, 会员扣费单 = 1760,
        会员换卡单 = 1761, 会员积分兑换单 = 1762, 会员积分调整单 = 1763, 会员退卡单 = 1764, 储值卡充值单 = 1765,
        储值卡退款单 = 1766, 入库单 = 1767, 入库单据 = 1768, 内部调拨单 = 1769, 内部调拨退货单 = 1770,
        凉菜退菜 = 1771, 出入库信号单 = 1772, 出库单 = 1773, 分割单 = 1774, 加盟退货单 = 1775,
        加盟配货单 = 1776, 单位换算表 = 1777, 厨打点菜 = 1779, 厨打退货 = 1780,
        商品拆分单 = 1781, 回款单据 = 1782, 基础数据 = 1783, 外币兑换单 = 1784, 委外加工出库单 = 1785,
        委外加工退料单 = 1786, 委外发料 = 1787, 委外退料 = 1788, 委托发货单 = 1789, 委托退货单 = 1790,
        季节订货单 = 1791, 完工入库单 = 1792, 快销单据 = 1794, 快销退货 = 1795,
        成品退货单 = 1796, 批发单 = 1797, 批发退货单 = 1798, 折扣库存调价单 = 1799, 拆分单 = 1800,
        拆车单 = 1801, 提货券回收单 = 1802, 提货券销售单 = 1803, 收据 = 1804, 服务单据 = 1805,
        正常单 = 1806, 溢余单 = 1807, 溢余红冲单 = 1808, 点菜单 = 1809, 现场促销 = 1810,
        生产领料单 = 1811, 盘点汇总单 = 1812, 礼券回收单 = 1813, 礼券销售单 = 1814, 组装单 = 1815,
        自动配货 = 1816, 订单 = 1817, 订货单 = 1818, 订货退单 = 1819, 
        进出单 = 1822, 进货单 = 1823, 进货退单 = 1824, 连锁日清 = 1825,
        退菜单 = 1826, 退货 = 1827, 部品发料单 = 1828, 部品报废单 = 1829, 部品退料单 = 1830,
        配货单 = 1831, 采购上期结存历史 = 1832, 采购价格单 = 1833, 采购入库单历史 = 1835,
        采购入库历史 = 1836, 采购入库退货历史 = 1837, 采购申请单 = 1838, 采购订单历史 = 1839, 采购订单标准 = 1840,
        采购订单简易 = 1841, 采购订货 = 1842, 采购订货历史 = 1843, 采购退货申请单 = 1844, 销售 = 1845,
        销售价格单 = 1846, 销售单据 = 1848, 销售订货 = 1849, 
        销售退货申请单 = 1851, 门店要货 = 1852, 零售单_体验 = 1854, 
        零售退货单_体验 = 1856, 预算支出 = 1857, 预算收入 = 1858, 领料分析表 = 1859, 领料单 = 1860,
        餐饮零售 = 1861, 验收 = 1862, 验退 = 1863,
        失效 = 3009, 折旧 = 3010, 资产相关 = 3011, PApBalance = 3012, PArBalance = 3013,
        SProStocks = 3014, SptStockAdj = 3015, TOBILLTYPE = 3016, CARPA_VIP_BILLTYPE = 3017, CARPA_VIP_SALE_BILLTYPE = 3018,
        CARPA_BILL_CACHEMOVEBILL_BILLTYPE = 3019,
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
