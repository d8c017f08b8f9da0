/*
 * Exposes the current operator's permissions as read-only boolean properties, one per
 * OperatorLimit member, which the rest of the server can test before it allows an action. Each
 * getter calls GetValue. GetValue calls CheckLimit(limit), which fetches UserInfo.lim and passes
 * it to CheckLimit(limit, lim). That overload turns the member's number and the end of its name
 * into one character position in the permission string, and it returns true only when that
 * character is '1'. This class caches nothing, so every property read consults UserInfo.lim again.
 * The permission string and its cache belong to UserInfo; InvalidateCache and InvalidateUserCache
 * only forward to it, so that later reads see edited permissions.
 */
using System.Web;
using CarpaServer.Common;

namespace CarpaServer
{
    public static partial class Limit
    {
        //  生产数量查询
        public static bool LIMIT_BUY_PTYPEMONTH_QUERY { get { return GetValue(OperatorLimit.LIMIT_BUY_PTYPEMONTH_QUERY); } }
        //  供应单位数量查询
        public static bool LIMIT_BUY_BTYPEMONTH_QUERY { get { return GetValue(OperatorLimit.LIMIT_BUY_BTYPEMONTH_QUERY); } }
        //  批量作废
        public static bool LIMIT_INVOICE_MULDEL { get { return GetValue(OperatorLimit.LIMIT_INVOICE_MULDEL); } }
        //  非会员储值,充值权限
        public static bool LIMIT_NVIPCARD_CZOP { get { return GetValue(OperatorLimit.LIMIT_NVIPCARD_CZOP); } }
        //  部门采购报表查看权限
        public static bool LIMIT_DEPARTMENT_BUYQUERY { get { return GetValue(OperatorLimit.LIMIT_DEPARTMENT_BUYQUERY); } }
        //  部门营业报表查看权限
        public static bool LIMIT_DEPARTMENT_SYBQUERY { get { return GetValue(OperatorLimit.LIMIT_DEPARTMENT_SYBQUERY);  } }
        //  非会员储值、充值权限
        public static bool LIMIT_NVIPCARD_QC { get { return GetValue(OperatorLimit.LIMIT_NVIPCARD_QC); } }
        //  采购单批量作废权限
        public static bool LIMIT_INVOICE_MULDEL_BUY { get { return GetValue(OperatorLimit.LIMIT_INVOICE_MULDEL_BUY); } }
        //  漏洞救助查询
        public static bool LIMIT_WX_BUG_QUERY { get { return GetValue(OperatorLimit.LIMIT_WX_BUG_QUERY); } }

        //  领用
        public static bool LIMIT_WX_ENGAGE_BILL { get { return GetValue(OperatorLimit.LIMIT_WX_ENGAGE_BILL); } }
        /// <summary>
        /// The name ends in "PASS", so CheckLimit reads offset 2 (the posting position) of this
        /// member's own four-character block. That block is chosen by this member's enum number,
        /// not by the number of LIMIT_WX_ENGAGE_BILL above it. The two flags can therefore differ,
        /// unless both enum members share a number.
        /// </summary>
        public static bool LIMIT_WX_ENGAGE_BILL_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_WX_ENGAGE_BILL_VCHPASS); } }
        //  自耗
        public static bool LIMIT_WX_SELF_BILL { get { return GetValue(OperatorLimit.LIMIT_WX_SELF_BILL); } }
        /// <summary>
        /// Same offset-2 rule as the other VCHPASS flags. If the operator's string ends before this
        /// member's block, CheckLimit returns false instead of throwing, so a string that is too
        /// short denies posting.
        /// </summary>
        public static bool LIMIT_WX_SELF_BILL_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_WX_SELF_BILL_VCHPASS); } }
        //  领回
        public static bool LIMIT_WX_GETBACK_BILL { get { return GetValue(OperatorLimit.LIMIT_WX_GETBACK_BILL); } }
        /// <summary>
        /// Worked example: if LIMIT_WX_GETBACK_BILL_VCHPASS had the enum number 7, the index would
        /// be 7 * 4 + 2 = 30. The flag would then be true only when lim has at least 31 characters
        /// and lim[30] is '1'.
        /// </summary>
        public static bool LIMIT_WX_GETBACK_BILL_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_WX_GETBACK_BILL_VCHPASS); } }
        //  置换
        public static bool LIMIT_WX_REPLACE_BILL { get { return GetValue(OperatorLimit.LIMIT_WX_REPLACE_BILL); } }
        /// <summary>
        /// The position comes from the enum member's name, not from this property's name. Renaming
        /// the OperatorLimit member so that it no longer ends in "PASS" would silently move the
        /// read to offset 0 (the view position), even though its number stays the same.
        /// </summary>
        public static bool LIMIT_WX_REPLACE_BILL_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_WX_REPLACE_BILL_VCHPASS); } }
        //  挑送
        public static bool LIMIT_WX_SEND_BILL { get { return GetValue(OperatorLimit.LIMIT_WX_SEND_BILL); } }
        /// <summary>
        /// Like every getter here, this one is evaluated on each access and keeps no result. Two
        /// reads in one request can disagree if UserInfo.lim returns a different string between
        /// them, for example after InvalidateCache.
        /// </summary>
        public static bool LIMIT_WX_SEND_BILL_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_WX_SEND_BILL_VCHPASS); } }
        //  挑退
        public static bool LIMIT_WX_SENDBACK_BILL { get { return GetValue(OperatorLimit.LIMIT_WX_SENDBACK_BILL); } }
        /// <summary>
        /// Reads offset 2 of its own block. The line above it, LIMIT_WX_SENDBACK_BILL, reads offset
        /// 0 of a different block, so holding the bill right does not imply holding the posting
        /// right.
        /// </summary>
        public static bool LIMIT_WX_SENDBACK_BILL_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_WX_SENDBACK_BILL_VCHPASS); } }
        //  叫货
        public static bool LIMIT_WX_CALL_BILL { get { return GetValue(OperatorLimit.LIMIT_WX_CALL_BILL); } }
        /// <summary>
        /// Posting flag for the call-goods bill. The lookup is the same as for every other name
        /// ending in "PASS": enum number times 4, plus 2.
        /// </summary>
        public static bool LIMIT_WX_CALL_BILL_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_WX_CALL_BILL_VCHPASS); } }
        //  下单
        public static bool LIMIT_WX_GOTO_BILL { get { return GetValue(OperatorLimit.LIMIT_WX_GOTO_BILL); } }
        /// <summary>
        /// Reads offset 2. Because CheckLimit compares with the character '1' only, a '0', a space
        /// or any other character at that position gives false.
        /// </summary>
        public static bool LIMIT_WX_GOTO_BILL_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_WX_GOTO_BILL_VCHPASS); } }
        //  收货
        public static bool LIMIT_WX_IN_BILL { get { return GetValue(OperatorLimit.LIMIT_WX_IN_BILL); } }
        /// <summary>
        /// Offset-2 check. An enum member with a negative number makes CheckLimit return false
        /// before the string is indexed, whatever the string holds.
        /// </summary>
        public static bool LIMIT_WX_IN_BILL_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_WX_IN_BILL_VCHPASS); } }
        //  订货
        public static bool LIMIT_WX_OUT_BILL { get { return GetValue(OperatorLimit.LIMIT_WX_OUT_BILL); } }
        /// <summary>
        /// Same posting-position rule. The order of these properties inside the class has no
        /// effect, because each one looks up its own enum number and never its place in this list.
        /// </summary>
        public static bool LIMIT_WX_OUT_BILL_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_WX_OUT_BILL_VCHPASS); } }
        //  调拨
        public static bool LIMIT_WX_MOVE_BILL { get { return GetValue(OperatorLimit.LIMIT_WX_MOVE_BILL); } }
        /// <summary>
        /// Last of the VCHPASS flags in this group. As with the others, a null permission string
        /// from UserInfo.lim makes the flag false rather than raising an error.
        /// </summary>
        public static bool LIMIT_WX_MOVE_BILL_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_WX_MOVE_BILL_VCHPASS); } }
        //  存销查询
        public static bool LIMIT_WX_GOOSSTOCKS_QUERY { get { return GetValue(OperatorLimit.LIMIT_WX_GOOSSTOCKS_QUERY); } }
        //  配送查询
        public static bool LIMIT_WX_DISTRIBUTING_QUERY { get { return GetValue(OperatorLimit.LIMIT_WX_DISTRIBUTING_QUERY); } }
        //  进销查询
        public static bool LIMIT_WX_JXC_QUERY { get { return GetValue(OperatorLimit.LIMIT_WX_JXC_QUERY); } }
        //  领用查询
        public static bool LIMIT_WX_ENGAGE_QUERY { get { return GetValue(OperatorLimit.LIMIT_WX_ENGAGE_QUERY); } }
        //  挑送查询
        public static bool LIMIT_WX_SEND_QUERY { get { return GetValue(OperatorLimit.LIMIT_WX_SEND_QUERY); } }
        //  台帐查询
        public static bool LIMIT_WX_ACCOUNT_QUERY { get { return GetValue(OperatorLimit.LIMIT_WX_ACCOUNT_QUERY); } }
        //  挑送台账查询
        public static bool LIMIT_WX_SEND_ACCOUNT_QUERY { get { return GetValue(OperatorLimit.LIMIT_WX_SEND_ACCOUNT_QUERY); } }
        //  总仓存销查询
        public static bool LIMIT_WX_INI_GOODSSTOCKS_QUERY { get { return GetValue(OperatorLimit.LIMIT_WX_INI_GOODSSTOCKS_QUERY); } }
        //  标杆店销售统计报表
        public static bool LIMIT_WX_BX_QUERY { get { return GetValue(OperatorLimit.LIMIT_WX_BX_QUERY); } }

        //  领用
        public static bool LIMIT_WX_ENGAGE_BILL_LOAD { get { return GetValue(OperatorLimit.LIMIT_WX_ENGAGE_BILL_LOAD); } }
        //  自耗
        public static bool LIMIT_WX_SELF_BILL_LOAD { get { return GetValue(OperatorLimit.LIMIT_WX_SELF_BILL_LOAD); } }
        //  领回
        public static bool LIMIT_WX_GETBACK_BILL_LOAD { get { return GetValue(OperatorLimit.LIMIT_WX_GETBACK_BILL_LOAD); } }
        //  置换
        public static bool LIMIT_WX_REPLACE_BILL_LOAD { get { return GetValue(OperatorLimit.LIMIT_WX_REPLACE_BILL_LOAD); } }
        //  挑送
        public static bool LIMIT_WX_SEND_BILL_LOAD { get { return GetValue(OperatorLimit.LIMIT_WX_SEND_BILL_LOAD); } }
        //  挑退
        public static bool LIMIT_WX_SENDBACK_BILL_LOAD { get { return GetValue(OperatorLimit.LIMIT_WX_SENDBACK_BILL_LOAD); } }
        //  叫货
        public static bool LIMIT_WX_CALL_BILL_LOAD { get { return GetValue(OperatorLimit.LIMIT_WX_CALL_BILL_LOAD); } }
        //  下单
        public static bool LIMIT_WX_GOTO_BILL_LOAD { get { return GetValue(OperatorLimit.LIMIT_WX_GOTO_BILL_LOAD); } }
        //  收货
        public static bool LIMIT_WX_IN_BILL_LOAD { get { return GetValue(OperatorLimit.LIMIT_WX_IN_BILL_LOAD); } }
        //  订货
        public static bool LIMIT_WX_OUT_BILL_LOAD { get { return GetValue(OperatorLimit.LIMIT_WX_OUT_BILL_LOAD); } }
        //  调拨
        public static bool LIMIT_WX_MOVE_BILL_LOAD { get { return GetValue(OperatorLimit.LIMIT_WX_MOVE_BILL_LOAD); } }

        //  危险化学品处理业务单回访
        public static bool LIMIT_WX_HUIFANG_BILL { get { return GetValue(OperatorLimit.LIMIT_WX_HUIFANG_BILL); } }

        //  业务单基本设置
        public static bool LIMIT_STYPE_BASE { get { return GetValue(OperatorLimit.LIMIT_STYPE_BASE); } }
        //  业务单添加
        public static bool LIMIT_STYPE_BASE_ADDNEW { get { return GetValue(OperatorLimit.LIMIT_STYPE_BASE_ADDNEW); } }
        //  业务单类型排序
        public static bool LIMIT_STYPE_BASE_ADDSORT { get { return GetValue(OperatorLimit.LIMIT_STYPE_BASE_ADDSORT); } }
        //  业务单设置启用和禁用
        public static bool LIMIT_STYPE_BASE_STOP { get { return GetValue(OperatorLimit.LIMIT_STYPE_BASE_STOP); } }
        //  业务单删除
        public static bool LIMIT_STYPE_BASE_DELETE { get { return GetValue(OperatorLimit.LIMIT_STYPE_BASE_DELETE); } }
        //  业务单打印设置
        public static bool LIMIT_STYPE_BASE_PRINT { get { return GetValue(OperatorLimit.LIMIT_STYPE_BASE_PRINT); } }
        //  业务单编辑
        public static bool LIMIT_STYPE_BASE_EDIT { get { return GetValue(OperatorLimit.LIMIT_STYPE_BASE_EDIT); } }

        //  批发价5默认
        public static bool LIMIT_DEFAULT_SALEPRICE5 { get { return GetValue(OperatorLimit.LIMIT_DEFAULT_SALEPRICE5); } }
        //  批发价6默认
        public static bool LIMIT_DEFAULT_SALEPRICE6 { get { return GetValue(OperatorLimit.LIMIT_DEFAULT_SALEPRICE6); } }
        //  批发价7默认
        public static bool LIMIT_DEFAULT_SALEPRICE7 { get { return GetValue(OperatorLimit.LIMIT_DEFAULT_SALEPRICE7); } }
        //  批发价8默认
        public static bool LIMIT_DEFAULT_SALEPRICE8 { get { return GetValue(OperatorLimit.LIMIT_DEFAULT_SALEPRICE8); } }
        //  批发价9默认
        public static bool LIMIT_DEFAULT_SALEPRICE9 { get { return GetValue(OperatorLimit.LIMIT_DEFAULT_SALEPRICE9); } }
        //  批发价10默认
        public static bool LIMIT_DEFAULT_SALEPRICE10 { get { return GetValue(OperatorLimit.LIMIT_DEFAULT_SALEPRICE10); } }

        //  采购价1默认
        public static bool LIMIT_DEFAULT_BUYPRICE1 { get { return GetValue(OperatorLimit.LIMIT_DEFAULT_BUYPRICE1); } }
        //  采购价2默认
        public static bool LIMIT_DEFAULT_BUYPRICE2 { get { return GetValue(OperatorLimit.LIMIT_DEFAULT_BUYPRICE2); } }
        //  采购价3默认
        public static bool LIMIT_DEFAULT_BUYPRICE3 { get { return GetValue(OperatorLimit.LIMIT_DEFAULT_BUYPRICE3); } }
        //  采购价4默认
        public static bool LIMIT_DEFAULT_BUYPRICE4 { get { return GetValue(OperatorLimit.LIMIT_DEFAULT_BUYPRICE4); } }
        //  采购价5默认
        public static bool LIMIT_DEFAULT_BUYPRICE5 { get { return GetValue(OperatorLimit.LIMIT_DEFAULT_BUYPRICE5); } }

        //  零售价默认
        public static bool LIMIT_DEFAULT_RETAILPRICE { get { return GetValue(OperatorLimit.LIMIT_DEFAULT_RETAILPRICE); } }
        //  最高售价默认
        public static bool LIMIT_DEFAULT_TOPSALEPRICE { get { return GetValue(OperatorLimit.LIMIT_DEFAULT_TOPSALEPRICE); } }
        //  最低售价默认
        public static bool LIMIT_DEFAULT_LOWSALEPRICE { get { return GetValue(OperatorLimit.LIMIT_DEFAULT_LOWSALEPRICE); } }
        //  存货信息录入感应调拨价同步
        public static bool LIMIT_STYPE_MOVE { get { return GetValue(OperatorLimit.LIMIT_STYPE_MOVE); } }
        //  信用管理查询
        public static bool LIMIT_CREDIT_MANAGE { get { return GetValue(OperatorLimit.LIMIT_CREDIT_MANAGE); } }
        //  应收款查询
        public static bool LIMIT_GATHERING_SEARCH_STYPE { get { return GetValue(OperatorLimit.LIMIT_GATHERING_SEARCH_STYPE); } }
        //  应付款查询
        public static bool LIMIT_PAY_SEARCH_STYPE { get { return GetValue(OperatorLimit.LIMIT_PAY_SEARCH_STYPE); } }

        //  存货应收应付表
        public static bool LIMIE_STYPE_INNERARQUERY { get { return GetValue(OperatorLimit.LIMIE_STYPE_INNERARQUERY); } }
        //  调拨单
        public static bool STYPE_ALLOTOUT_VCHTYPE { get { return GetValue(OperatorLimit.STYPE_ALLOTOUT_VCHTYPE); } }
        //  审核权限
        public static bool STYPE_ALLOTOUT_VCHTYPE_VCHPASS { get { return GetValue(OperatorLimit.STYPE_ALLOTOUT_VCHTYPE_VCHPASS); } }
        //  调拨权限
        public static bool STYPE_ALLOTOUT_VCHTYPE_LOAD { get { return GetValue(OperatorLimit.STYPE_ALLOTOUT_VCHTYPE_LOAD); } }
        //  调拨入库单
        public static bool STYPE_ALLOTIN_VCHTYPE { get { return GetValue(OperatorLimit.STYPE_ALLOTIN_VCHTYPE); } }
        //  审核权限
        public static bool STYPE_ALLOTIN_VCHTYPE_VCHPASS { get { return GetValue(OperatorLimit.STYPE_ALLOTIN_VCHTYPE_VCHPASS); } }
        //  入库权限
        public static bool STYPE_ALLOTIN_VCHTYPE_LOAD { get { return GetValue(OperatorLimit.STYPE_ALLOTIN_VCHTYPE_LOAD); } }
        //  调拨单查询
        public static bool STYPE_ALLOTOUT_VCHTYPE_QUERY { get { return GetValue(OperatorLimit.STYPE_ALLOTOUT_VCHTYPE_QUERY); } }
        //  调拨入库单查询
        public static bool STYPE_ALLOTIN_VCHTYPE_QUERY { get { return GetValue(OperatorLimit.STYPE_ALLOTIN_VCHTYPE_QUERY); } }
        //  调价管理
        public static bool LIMIT_STYPE_PRICE_MANAGE_INFO { get { return GetValue(OperatorLimit.LIMIT_STYPE_PRICE_MANAGE_INFO); } }
        //  预收单
        public static bool PREGATHER_VCHTYPE { get { return GetValue(OperatorLimit.PREGATHER_VCHTYPE); } }
        // 预收审核
        public static bool PREGATHER_VCHTYPE_VCHPASS { get { return GetValue(OperatorLimit.PREGATHER_VCHTYPE_VCHPASS); } }
        // 预收核销
        public static bool PREGATHER_VCHTYPE_LOAD { get { return GetValue(OperatorLimit.PREGATHER_VCHTYPE_LOAD); } }
        //  预付单
        public static bool PREPAY_VCHTYPE { get { return GetValue(OperatorLimit.PREPAY_VCHTYPE); } }
        // 预付审核
        public static bool PREPAY_VCHTYPE_VCHPASS { get { return GetValue(OperatorLimit.PREPAY_VCHTYPE_VCHPASS); } }
        // 预付核销
        public static bool PREPAY_VCHTYPE_LOAD { get { return GetValue(OperatorLimit.PREPAY_VCHTYPE_LOAD); } }
        //  销售订单合计明细
        public static bool SALE_ORDER_SUMINFO { get { return GetValue(OperatorLimit.SALE_ORDER_SUMINFO); } }
        //  销售订单交货统计明细
        public static bool SALE_ORDER_GROUPMX { get { return GetValue(OperatorLimit.SALE_ORDER_GROUPMX); } }
        //  应收款打印
        public static bool LIMIT_CREDIT_MANAGE_PRINT { get { return GetValue(OperatorLimit.LIMIT_CREDIT_MANAGE_PRINT); } }
        //  应收管理设置
        public static bool LIMIT_CREDIT_MANAGE_SET { get { return GetValue(OperatorLimit.LIMIT_CREDIT_MANAGE_SET); } }

        //  销售订单关闭
        public static bool LIMIT_SALEORDER_STOP { get { return GetValue(OperatorLimit.LIMIT_SALEORDER_STOP); } }
        //  采购订单关闭
        public static bool LIMIT_BUYORDER_STOP { get { return GetValue(OperatorLimit.LIMIT_BUYORDER_STOP); } }
        //  采购订单合计明细
        public static bool LIMIT_BUYORDER_SUMINFO { get { return GetValue(OperatorLimit.LIMIT_BUYORDER_SUMINFO); } }
       //  采购订单收货明细
        public static bool LIMIT_BUYORDER_MXINFO { get { return GetValue(OperatorLimit.LIMIT_BUYORDER_MXINFO); } }
        //  同步底层机构探测
        public static bool LIMIT_LOCALMATHINE { get { return GetValue(OperatorLimit.LIMIT_LOCALMATHINE); } }
        //  单据审核设置
        public static bool LIMIT_BILLAUDIT_SET { get { return GetValue(OperatorLimit.LIMIT_BILLAUDIT_SET); } }
        //  销售成本统计
        public static bool LIMIT_SALE_COST { get { return GetValue(OperatorLimit.LIMIT_SALE_COST); } }
        //  销售成本统计更新权限
        public static bool LIMIT_SALECOST_MOVE { get { return GetValue(OperatorLimit.LIMIT_SALECOST_MOVE); } }
        //  签约方短信服务数查询权限
        public static bool LIMIT_PERSONINDEX_SENDSMS { get { return GetValue(OperatorLimit.LIMIT_PERSONINDEX_SENDSMS); } }

        //  配件档案
        public static bool LIMIT_QP_PTYPE { get { return GetValue(OperatorLimit.LIMIT_QP_PTYPE); } }
        //  车辆档案
        public static bool LIMIT_QP_AUTOTYPE { get { return GetValue(OperatorLimit.LIMIT_QP_AUTOTYPE); } }
        //  库位设置
        public static bool LIMIT_QP_CARGOSPACESET { get { return GetValue(OperatorLimit.LIMIT_QP_CARGOSPACESET); } }
        //  车辆维修档案
        public static bool LIMIT_QP_REPAIRAUTOTYPE { get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRAUTOTYPE); } }
        //  维修项目档案
        public static bool LIMIT_QP_REPAIRITEMS { get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRITEMS); } }
        //  计费标准
        public static bool LIMIT_QP_CHARGINGSTANDARDS { get { return GetValue(OperatorLimit.LIMIT_QP_CHARGINGSTANDARDS); } }
        //  车辆维修记录
        public static bool LIMIT_QP_REPAIRAUTOINFO { get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRAUTOINFO); } }
        //  维修套餐
        public static bool LIMIT_QP_REPAIRMEAL { get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRMEAL); } }
        //  作业分类
        public static bool LIMIT_QP_OPERATIONSORT { get { return GetValue(OperatorLimit.LIMIT_QP_OPERATIONSORT); } }
        //  维修方式
        public static bool LIMIT_QP_REPAIRMODE { get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRMODE); } }
        //  施工信息录入
        public static bool LIMIT_QP_CALLBACK { get { return GetValue(OperatorLimit.LIMIT_QP_CALLBACK); } }
        //  洗车服务
        public static bool LIMIT_QP_CARWASH { get { return GetValue(OperatorLimit.LIMIT_QP_CARWASH); } }
        //  内部作业计价
        public static bool LIMIT_QP_REPAIR_INTPRICE { get { return GetValue(OperatorLimit.LIMIT_QP_REPAIR_INTPRICE); } }
        //  预约管理
        public static bool LIMIT_QP_FIRSTREPAIR { get { return GetValue(OperatorLimit.LIMIT_QP_FIRSTREPAIR); } }
        //洗车服务统计
        public static bool LIMIT_QP_CARWASHREPORT { get { return GetValue(OperatorLimit.LIMIT_QP_CARWASHREPORT); } }
        //  洗车明细查询
        public static bool LIMIT_QP_CARWASHCHECKREPORT { get { return GetValue(OperatorLimit.LIMIT_QP_CARWASHCHECKREPORT); } }
        //  维修项目统计
        public static bool LIMIT_QP_REPARIROPRATIONREPORT { get { return GetValue(OperatorLimit.LIMIT_QP_REPARIROPRATIONREPORT); } }
        //  预约统计
        public static bool LIMIT_QP_FIRSTREPAIRREPORT { get { return GetValue(OperatorLimit.LIMIT_QP_FIRSTREPAIRREPORT); } }
         // 施工方式统计
        public static bool LIMIT_QP_REPAIRETYPEANSI { get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRETYPEANSI); } }
        //  作业项目统计
        public static bool LIMIT_QP_REPAIRITEMSANSI { get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRITEMSANSI); } }
        //  结算状况查询
        public static bool LIMIT_QP_CYCLEQUERY { get { return GetValue(OperatorLimit.LIMIT_QP_CYCLEQUERY); } }
        //  会员类别设置
        public static bool LIMIT_QP_VIPTYPESET { get { return GetValue(OperatorLimit.LIMIT_QP_VIPTYPESET); } }
        //  会员卡类别设置
        public static bool LIMIT_QP_VIPCARDSET { get { return GetValue(OperatorLimit.LIMIT_QP_VIPCARDSET); } }
        //  会员库管理生日提醒 
        public static bool LIMIT_QP_NIVP_BIRTHDAYALERT { get { return GetValue(OperatorLimit.LIMIT_QP_NIVP_BIRTHDAYALERT); } }
        //  会员库管理超期提醒
        public static bool LIMIT_QP_NIVP_REACHDAYALERT { get { return GetValue(OperatorLimit.LIMIT_QP_NIVP_REACHDAYALERT); } }
        //  会员库管理事件提醒
        public static bool LIMIT_QP_NIVP_EVENTALERT { get { return GetValue(OperatorLimit.LIMIT_QP_NIVP_EVENTALERT); } }
        // 会员库管理参数设置
        public static bool LIMIT_QP_NIVP_PARAMETERSET { get { return GetValue(OperatorLimit.LIMIT_QP_NIVP_PARAMETERSET); } }
        //  会员库管理流失会员
        public static bool LIMIT_QP_NIVP_DISAPPEAR { get { return GetValue(OperatorLimit.LIMIT_QP_NIVP_DISAPPEAR); } }
        //  会员库管理统计信息
        public static bool LIMIT_QP_NIVP_SUM { get { return GetValue(OperatorLimit.LIMIT_QP_NIVP_SUM); } }
        //  会员库管理会员查询
        public static bool LIMIT_QP_NVIP_VIPDETAILQUERY { get { return GetValue(OperatorLimit.LIMIT_QP_NVIP_VIPDETAILQUERY); } }
       //  营业日报
        public static bool LIMIT_QP_YYDAYREPORT { get { return GetValue(OperatorLimit.LIMIT_QP_YYDAYREPORT); } }
       //  营业月报
        public static bool LIMIT_QP_YYMONTHREPORT { get { return GetValue(OperatorLimit.LIMIT_QP_YYMONTHREPORT); } }
       //  营业年报
        public static bool LIMIT_QP_YYYEARREPORT { get { return GetValue(OperatorLimit.LIMIT_QP_YYYEARREPORT); } }
        //  配件库存
        public static bool LIMIT_QP_STOCKCARGOSPACE { get { return GetValue(OperatorLimit.LIMIT_QP_STOCKCARGOSPACE); } }
        //  老板报表
        public static bool LIMIT_QP_BOSSLIST { get { return GetValue(OperatorLimit.LIMIT_QP_BOSSLIST); } }
        //  返厂件查询
        public static bool LIMIT_QP_STOCKPTYPEBUY { get { return GetValue(OperatorLimit.LIMIT_QP_STOCKPTYPEBUY); } }
        //  进销存统计
        public static bool LIMIT_QP_STOCKPTYPEANSI { get { return GetValue(OperatorLimit.LIMIT_QP_STOCKPTYPEANSI); } }
        //  库存未审查询
        public static bool LIMIT_STOCKUNCHECK { get { return GetValue(OperatorLimit.LIMIT_STOCKUNCHECK); } }
        //  库存流水
        public static bool LIMIT_QP_STOCKFLOW { get { return GetValue(OperatorLimit.LIMIT_QP_STOCKFLOW); } }
        //  配件销售统计
        public static bool LIMIT_QP_BTYPESALEANSI { get { return GetValue(OperatorLimit.LIMIT_QP_BTYPESALEANSI); } }
        //  供应商流失统计
        public static bool LIMIT_QP_LOSEBTYPEANSI { get { return GetValue(OperatorLimit.LIMIT_QP_LOSEBTYPEANSI); } }
        //  多库存管理设置
        public static bool LIMIT_QP_MULSTOCKCONFIG { get { return GetValue(OperatorLimit.LIMIT_QP_MULSTOCKCONFIG); } }
        //  套装统计
        public static bool LIMIT_QP_PACKAGESTAT { get { return GetValue(OperatorLimit.LIMIT_QP_PACKAGESTAT); } }
        //  会员储值类型权限
        public static bool LIMIT_QP_VIPCZ_BILL { get { return GetValue(OperatorLimit.LIMIT_QP_VIPCZ_BILL); } }
        //  会员自选储值类型权限
        public static bool LIMIT_QP_VIPXCCZ_BILL { get { return GetValue(OperatorLimit.LIMIT_QP_VIPXCCZ_BILL); } }
        //  会员积分处理类型权限
        public static bool LIMIT_VIP_JFCL_BILL { get { return GetValue(OperatorLimit.LIMIT_VIP_JFCL_BILL); } }
        //  会员消费调整类型权限
        public static bool LIMIT_VIP_XFTZ_BILL { get { return GetValue(OperatorLimit.LIMIT_VIP_XFTZ_BILL); } }
        //  库存预警设置
        public static bool LIMIT_QP_STOCKALERM_SET { get { return GetValue(OperatorLimit.LIMIT_QP_STOCKALERM_SET); } }
        //  超库存预警
        public static bool LIMIT_QP_STOCKALERM_UP { get { return GetValue(OperatorLimit.LIMIT_QP_STOCKALERM_UP); } }
        //  低于库存预警
        public static bool LIMIT_QP_STOCKALERM_DOWN { get { return GetValue(OperatorLimit.LIMIT_QP_STOCKALERM_DOWN); } }
        //存货库存查询
        public static bool LIMIT_SALE_STAT_STOCKQUERY { get { return GetValue(OperatorLimit.LIMIT_SALE_STAT_STOCKQUERY); } }

        // 其它功能权限
        public static bool LIMIT_ACCOUNT_CREDENCE_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_ACCOUNT_CREDENCE_VCHPASS); } }
        /// <summary>
        /// From here on the properties carry no labels. Their positions still come only from their
        /// enum numbers and name endings. This name ends in neither "PASS" nor "PRINT", so it reads
        /// offset 0 of its block.
        /// </summary>
        public static bool LIMIT_ADDNEWPRICETRACKPRICE { get { return GetValue(OperatorLimit.LIMIT_ADDNEWPRICETRACKPRICE); } }
        public static bool LIMIT_ADPRICE_ALLSTOCK { get { return GetValue(OperatorLimit.LIMIT_ADPRICE_ALLSTOCK); } }
        /// <summary>
        /// The name ends in "VCHPASS" and therefore also in "PASS", so the read uses offset 2 of
        /// its own block.
        /// </summary>
        public static bool LIMIT_ADVANTAGE_GET_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_ADVANTAGE_GET_VCHPASS); } }
        public static bool LIMIT_ADVANTAGE_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_ADVANTAGE_VCHPASS); } }
        /// <summary>
        /// "IMPORT" is not one of the endings CheckLimit tests, so an import right is checked at
        /// offset 0, the same position a view right uses.
        /// </summary>
        public static bool LIMIT_ALLOT_IMPORT { get { return GetValue(OperatorLimit.LIMIT_ALLOT_IMPORT); } }
        public static bool LIMIT_ALLOT_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_ALLOT_VCHPASS); } }
        public static bool LIMIT_ALLOT_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_ALLOT_VCHTYPE); } }
        /// <summary>
        /// A plain name, so offset 0. For an enum number of 0 the index is 0, and the flag is
        /// simply lim[0] == '1'.
        /// </summary>
        public static bool LIMIT_ATYPE_BASE { get { return GetValue(OperatorLimit.LIMIT_ATYPE_BASE); } }
        /// <summary>
        /// Also offset 0. The index expression can only add 0, 2 or 3, so the entry position at
        /// offset 1 of any block is never read by any property in this class.
        /// </summary>
        public static bool LIMIT_ATYPE_BASE_ADDNEW { get { return GetValue(OperatorLimit.LIMIT_ATYPE_BASE_ADDNEW); } }
        /// <summary>
        /// The "ADDSORT" ending matches neither suffix, so the check reads offset 0 like the plain
        /// base flag two lines above.
        /// </summary>
        public static bool LIMIT_ATYPE_BASE_ADDSORT { get { return GetValue(OperatorLimit.LIMIT_ATYPE_BASE_ADDSORT); } }
        public static bool LIMIT_ATYPE_BASE_DELETE { get { return GetValue(OperatorLimit.LIMIT_ATYPE_BASE_DELETE); } }
        public static bool LIMIT_ATYPE_BASE_EDIT { get { return GetValue(OperatorLimit.LIMIT_ATYPE_BASE_EDIT); } }
        /// <summary>
        /// The name ends in "PRINT", so offset 3 is used. Worked example: with enum number 12, the
        /// index is 12 * 4 + 3 = 51, and lim must be at least 52 characters long.
        /// </summary>
        public static bool LIMIT_ATYPE_BASE_PRINT { get { return GetValue(OperatorLimit.LIMIT_ATYPE_BASE_PRINT); } }
        /// <summary>
        /// "STOP" is not a tested ending, so this flag reads offset 0 of its own block.
        /// </summary>
        public static bool LIMIT_ATYPE_BASE_STOP { get { return GetValue(OperatorLimit.LIMIT_ATYPE_BASE_STOP); } }
        public static bool LIMIT_AUDITING_BILL_STOCK { get { return GetValue(OperatorLimit.LIMIT_AUDITING_BILL_STOCK); } }
        public static bool LIMIT_AUDITING_QUERY { get { return GetValue(OperatorLimit.LIMIT_AUDITING_QUERY); } }
        /// <summary>
        /// Plain name, offset 0. This flag and the _ADDNEW, _EDIT and _DELETE flags below each use
        /// a separate enum number, so each has its own block rather than sharing one.
        /// </summary>
        public static bool LIMIT_BANK_BASE { get { return GetValue(OperatorLimit.LIMIT_BANK_BASE); } }
        public static bool LIMIT_BANK_BASE_ADDNEW { get { return GetValue(OperatorLimit.LIMIT_BANK_BASE_ADDNEW); } }
        public static bool LIMIT_BANK_BASE_ADDSORT { get { return GetValue(OperatorLimit.LIMIT_BANK_BASE_ADDSORT); } }
        public static bool LIMIT_BANK_BASE_DELETE { get { return GetValue(OperatorLimit.LIMIT_BANK_BASE_DELETE); } }
        public static bool LIMIT_BANK_BASE_EDIT { get { return GetValue(OperatorLimit.LIMIT_BANK_BASE_EDIT); } }
        /// <summary>
        /// Ends in "PRINT", so offset 3 of its own block is read.
        /// </summary>
        public static bool LIMIT_BANK_BASE_PRINT { get { return GetValue(OperatorLimit.LIMIT_BANK_BASE_PRINT); } }
        public static bool LIMIT_BANK_BASE_STOP { get { return GetValue(OperatorLimit.LIMIT_BANK_BASE_STOP); } }
        /// <summary>
        /// Contains "PRINT" but ends in "COUNT". EndsWith fails, so this flag reads offset 0, not
        /// the print position.
        /// </summary>
        public static bool LIMIT_BILL_ADDPRINTCOUNT { get { return GetValue(OperatorLimit.LIMIT_BILL_ADDPRINTCOUNT); } }
        public static bool LIMIT_BILL_BTYPEDETAIL { get { return GetValue(OperatorLimit.LIMIT_BILL_BTYPEDETAIL); } }
        public static bool LIMIT_BILL_UPLOADFILES { get { return GetValue(OperatorLimit.LIMIT_BILL_UPLOADFILES); } }
        /// <summary>
        /// Plain name, offset 0; the next line follows the same rule.
        /// </summary>
        public static bool LIMIT_BORROW { get { return GetValue(OperatorLimit.LIMIT_BORROW); } }
        public static bool LIMIT_BORROWBACK { get { return GetValue(OperatorLimit.LIMIT_BORROWBACK); } }
        public static bool LIMIT_BUYANDGIVEME_BILL { get { return GetValue(OperatorLimit.LIMIT_BUYANDGIVEME_BILL); } }
        /// <summary>
        /// Offset 0. The related _IMPORT flag on the next line reads offset 0 of a different block.
        /// </summary>
        public static bool LIMIT_BUYORDER { get { return GetValue(OperatorLimit.LIMIT_BUYORDER); } }
        public static bool LIMIT_BUYORDER_IMPORT { get { return GetValue(OperatorLimit.LIMIT_BUYORDER_IMPORT); } }
        /// <summary>
        /// Ends in "LOAD", which is not tested, so offset 0 is read. Its _VCHPASS sibling on the
        /// next line reads offset 2 instead.
        /// </summary>
        public static bool LIMIT_BUYSHAREFEEBILL_VCHTYPE_LOAD { get { return GetValue(OperatorLimit.LIMIT_BUYSHAREFEEBILL_VCHTYPE_LOAD); } }
        public static bool LIMIT_BUYSHAREFEEBILL_VCHTYPE_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_BUYSHAREFEEBILL_VCHTYPE_VCHPASS); } }
        /// <summary>
        /// Offset 2, because the name ends in "PASS".
        /// </summary>
        public static bool LIMIT_BUY_BACK_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_BUY_BACK_VCHPASS); } }
        public static bool LIMIT_BUY_BACK_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_BUY_BACK_VCHTYPE); } }
        /// <summary>
        /// "_PASS" also ends in "PASS", so this is read at offset 2 exactly like the VCHPASS flags,
        /// even though "VCH" is missing from the name.
        /// </summary>
        public static bool LIMIT_BUY_GOODSEXCHANGE_PASS { get { return GetValue(OperatorLimit.LIMIT_BUY_GOODSEXCHANGE_PASS); } }
        /// <summary>
        /// "VIEW" is not tested, so the check falls through to offset 0.
        /// </summary>
        public static bool LIMIT_BUY_GOODSEXCHANGE_VIEW { get { return GetValue(OperatorLimit.LIMIT_BUY_GOODSEXCHANGE_VIEW); } }
        public static bool LIMIT_BUY_ORDER_ALERM { get { return GetValue(OperatorLimit.LIMIT_BUY_ORDER_ALERM); } }
        /// <summary>
        /// Offset 2. The very similar name on the next line ends in "VCHTYPE" and is therefore read
        /// at offset 0.
        /// </summary>
        public static bool LIMIT_BUY_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_BUY_VCHPASS); } }
        /// <summary>
        /// "VCHTYPE" matches neither suffix, so offset 0 is used.
        /// </summary>
        public static bool LIMIT_BUY_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_BUY_VCHTYPE); } }
        public static bool LIMIT_BUY_VCHTYPE_IMPORT { get { return GetValue(OperatorLimit.LIMIT_BUY_VCHTYPE_IMPORT); } }
        /// <summary>
        /// Plain name, read at offset 0 of its own block.
        /// </summary>
        public static bool LIMIT_CANMODIFYWLDZ { get { return GetValue(OperatorLimit.LIMIT_CANMODIFYWLDZ); } }
        public static bool LIMIT_CASH_EXPENSE_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_CASH_EXPENSE_VCHPASS); } }
        public static bool LIMIT_CHANGE_PRICE_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_CHANGE_PRICE_VCHPASS); } }
        /// <summary>
        /// Offset 0. Only the name's ending matters, so words inside the name such as "COST" have
        /// no effect on the position.
        /// </summary>
        public static bool LIMIT_CHECKCOSTPRICE { get { return GetValue(OperatorLimit.LIMIT_CHECKCOSTPRICE); } }
        public static bool LIMIT_CLIENT_BASE { get { return GetValue(OperatorLimit.LIMIT_CLIENT_BASE); } }
        public static bool LIMIT_CLIENT_BASE_ADDNEW { get { return GetValue(OperatorLimit.LIMIT_CLIENT_BASE_ADDNEW); } }
        /// <summary>
        /// In the commission group, each name ending in VCHPASS is read at offset 2 and each name
        /// ending in VCHTYPE at offset 0. Each name has its own enum number, so no two flags here
        /// share a block.
        /// </summary>
        public static bool LIMIT_COMMISSION_BUY_BACK_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_COMMISSION_BUY_BACK_VCHPASS); } }
        public static bool LIMIT_COMMISSION_BUY_BACK_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_COMMISSION_BUY_BACK_VCHTYPE); } }
        public static bool LIMIT_COMMISSION_BUY_CHANGE_PRICE_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_COMMISSION_BUY_CHANGE_PRICE_VCHPASS); } }
        public static bool LIMIT_COMMISSION_BUY_CHANGE_PRICE_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_COMMISSION_BUY_CHANGE_PRICE_VCHTYPE); } }
        /// <summary>
        /// Ends in "VCHTYPE", so offset 0. This group lists no matching
        /// COMMISSION_BUY_GATHERING_VCHPASS property, so its posting flag is not exposed here.
        /// </summary>
        public static bool LIMIT_COMMISSION_BUY_GATHERING_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_COMMISSION_BUY_GATHERING_VCHTYPE); } }
        public static bool LIMIT_COMMISSION_BUY_SEND_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_COMMISSION_BUY_SEND_VCHPASS); } }
        public static bool LIMIT_COMMISSION_BUY_SEND_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_COMMISSION_BUY_SEND_VCHTYPE); } }
        public static bool LIMIT_COMMISSION_SALE_BACK_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_COMMISSION_SALE_BACK_VCHPASS); } }
        public static bool LIMIT_COMMISSION_SALE_BACK_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_COMMISSION_SALE_BACK_VCHTYPE); } }
        public static bool LIMIT_COMMISSION_SALE_CHANGE_PRICE_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_COMMISSION_SALE_CHANGE_PRICE_VCHPASS); } }
        public static bool LIMIT_COMMISSION_SALE_CHANGE_PRICE_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_COMMISSION_SALE_CHANGE_PRICE_VCHTYPE); } }
        /// <summary>
        /// Offset 2, because of the "VCHPASS" ending.
        /// </summary>
        public static bool LIMIT_COMMISSION_SALE_GATHERING_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_COMMISSION_SALE_GATHERING_VCHPASS); } }
        public static bool LIMIT_COMMISSION_SALE_GATHERING_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_COMMISSION_SALE_GATHERING_VCHTYPE); } }
        public static bool LIMIT_COMMISSION_SALE_SEND_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_COMMISSION_SALE_SEND_VCHPASS); } }
        public static bool LIMIT_COMMISSION_SALE_SEND_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_COMMISSION_SALE_SEND_VCHTYPE); } }
        /// <summary>
        /// Plain name, offset 0.
        /// </summary>
        public static bool LIMIT_COPYDRAFT_TO_ANOTHERBILL { get { return GetValue(OperatorLimit.LIMIT_COPYDRAFT_TO_ANOTHERBILL); } }
        public static bool LIMIT_CRM_DATE_MANAGE { get { return GetValue(OperatorLimit.LIMIT_CRM_DATE_MANAGE); } }
        /// <summary>
        /// The sale-price defaults 1 to 4 sit here, away from 5 to 10 earlier in the class. The
        /// placement has no effect; each reads offset 0 of its own enum block.
        /// </summary>
        public static bool LIMIT_DEFAULT_SALEPRICE1 { get { return GetValue(OperatorLimit.LIMIT_DEFAULT_SALEPRICE1); } }
        public static bool LIMIT_DEFAULT_SALEPRICE2 { get { return GetValue(OperatorLimit.LIMIT_DEFAULT_SALEPRICE2); } }
        public static bool LIMIT_DEFAULT_SALEPRICE3 { get { return GetValue(OperatorLimit.LIMIT_DEFAULT_SALEPRICE3); } }
        public static bool LIMIT_DEFAULT_SALEPRICE4 { get { return GetValue(OperatorLimit.LIMIT_DEFAULT_SALEPRICE4); } }
        /// <summary>
        /// Offset 0, like the other default-price flags.
        /// </summary>
        public static bool LIMIT_DEFAULT_TOPBUYPRICE { get { return GetValue(OperatorLimit.LIMIT_DEFAULT_TOPBUYPRICE); } }
        /// <summary>
        /// Ends in "BILLPASS". EndsWith only needs the last four letters to be "PASS", so this flag
        /// is read at offset 2.
        /// </summary>
        public static bool LIMIT_DRAFTREADONLY_BILLPASS { get { return GetValue(OperatorLimit.LIMIT_DRAFTREADONLY_BILLPASS); } }
        public static bool LIMIT_EMPLOYEEBALANCE_EDIT { get { return GetValue(OperatorLimit.LIMIT_EMPLOYEEBALANCE_EDIT); } }
        public static bool LIMIT_EMPLOYEE_BASE { get { return GetValue(OperatorLimit.LIMIT_EMPLOYEE_BASE); } }
        /// <summary>
        /// The rule flags on this and the next two lines use the endings ADD, DEL and EDIT. None is
        /// tested, so all three read offset 0.
        /// </summary>
        public static bool LIMIT_EMPLOYEE_LIFT_RULE_ADD { get { return GetValue(OperatorLimit.LIMIT_EMPLOYEE_LIFT_RULE_ADD); } }
        public static bool LIMIT_EMPLOYEE_LIFT_RULE_DEL { get { return GetValue(OperatorLimit.LIMIT_EMPLOYEE_LIFT_RULE_DEL); } }
        public static bool LIMIT_EMPLOYEE_LIFT_RULE_EDIT { get { return GetValue(OperatorLimit.LIMIT_EMPLOYEE_LIFT_RULE_EDIT); } }
        public static bool LIMIT_EXPENSE { get { return GetValue(OperatorLimit.LIMIT_EXPENSE); } }
        /// <summary>
        /// Offset 2, because the name ends in "PASS".
        /// </summary>
        public static bool LIMIT_EXPENSE_ALLOCATE_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_EXPENSE_ALLOCATE_VCHPASS); } }
        public static bool LIMIT_EXPENSE_BASE { get { return GetValue(OperatorLimit.LIMIT_EXPENSE_BASE); } }
        public static bool LIMIT_EXPENSE_BASE_ADDNEW { get { return GetValue(OperatorLimit.LIMIT_EXPENSE_BASE_ADDNEW); } }
        public static bool LIMIT_EXPENSE_BASE_ADDSORT { get { return GetValue(OperatorLimit.LIMIT_EXPENSE_BASE_ADDSORT); } }
        public static bool LIMIT_EXPENSE_BASE_DELETE { get { return GetValue(OperatorLimit.LIMIT_EXPENSE_BASE_DELETE); } }
        public static bool LIMIT_EXPENSE_BASE_EDIT { get { return GetValue(OperatorLimit.LIMIT_EXPENSE_BASE_EDIT); } }
        /// <summary>
        /// Ends in "PRINT", so offset 3. It is the print right for this base group, while the
        /// ADDNEW, EDIT and DELETE flags around it read offset 0 of their own blocks.
        /// </summary>
        public static bool LIMIT_EXPENSE_BASE_PRINT { get { return GetValue(OperatorLimit.LIMIT_EXPENSE_BASE_PRINT); } }
        public static bool LIMIT_EXPENSE_BASE_STOP { get { return GetValue(OperatorLimit.LIMIT_EXPENSE_BASE_STOP); } }
        public static bool LIMIT_EXPENSE_HAPPEN_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_EXPENSE_HAPPEN_VCHPASS); } }
        public static bool LIMIT_EXPENSE_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_EXPENSE_VCHPASS); } }
        /// <summary>
        /// Plain name, offset 0.
        /// </summary>
        public static bool LIMIT_FIXED_BASE { get { return GetValue(OperatorLimit.LIMIT_FIXED_BASE); } }
        public static bool LIMIT_FIXED_BASE_ADDNEW { get { return GetValue(OperatorLimit.LIMIT_FIXED_BASE_ADDNEW); } }
        public static bool LIMIT_FIXED_BASE_ADDSORT { get { return GetValue(OperatorLimit.LIMIT_FIXED_BASE_ADDSORT); } }
        public static bool LIMIT_FIXED_BASE_DELETE { get { return GetValue(OperatorLimit.LIMIT_FIXED_BASE_DELETE); } }
        public static bool LIMIT_FIXED_BASE_EDIT { get { return GetValue(OperatorLimit.LIMIT_FIXED_BASE_EDIT); } }
        /// <summary>
        /// Offset 3, because the name ends in "PRINT".
        /// </summary>
        public static bool LIMIT_FIXED_BASE_PRINT { get { return GetValue(OperatorLimit.LIMIT_FIXED_BASE_PRINT); } }
        public static bool LIMIT_FIXED_BASE_STOP { get { return GetValue(OperatorLimit.LIMIT_FIXED_BASE_STOP); } }
        public static bool LIMIT_FIXED_BUY_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_FIXED_BUY_VCHPASS); } }
        /// <summary>
        /// Offset 2, because the name ends in "PASS".
        /// </summary>
        public static bool LIMIT_FIXED_DEPRECIATION_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_FIXED_DEPRECIATION_VCHPASS); } }
        public static bool LIMIT_FIXED_SALE_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_FIXED_SALE_VCHPASS); } }
        public static bool LIMIT_GATHERING_ADD_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_GATHERING_ADD_VCHPASS); } }
        /// <summary>
        /// "BALANCE" is not tested, so offset 0 is used.
        /// </summary>
        public static bool LIMIT_GATHERING_PAY_BALANCE { get { return GetValue(OperatorLimit.LIMIT_GATHERING_PAY_BALANCE); } }
        public static bool LIMIT_GATHERING_REDUCE_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_GATHERING_REDUCE_VCHPASS); } }
        public static bool LIMIT_GATHERING_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_GATHERING_VCHPASS); } }
        public static bool LIMIT_GETPRICEPROTECT_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_GETPRICEPROTECT_VCHPASS); } }
        /// <summary>
        /// Offset 2. Its lookup is independent of the GET-related LOAD_AUDITBILL flags further
        /// down.
        /// </summary>
        public static bool LIMIT_GET_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_GET_VCHPASS); } }
        public static bool LIMIT_GIVEME_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_GIVEME_VCHPASS); } }
        public static bool LIMIT_GIVEME_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_GIVEME_VCHTYPE); } }
        public static bool LIMIT_GIVE_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_GIVE_VCHPASS); } }
        public static bool LIMIT_GIVE_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_GIVE_VCHTYPE); } }
        /// <summary>
        /// Plain name, offset 0.
        /// </summary>
        public static bool LIMIT_GOODSSTOCK_DISTRIBUTE { get { return GetValue(OperatorLimit.LIMIT_GOODSSTOCK_DISTRIBUTE); } }
        public static bool LIMIT_GOODSVALIDDATE_QUERY { get { return GetValue(OperatorLimit.LIMIT_GOODSVALIDDATE_QUERY); } }
        public static bool LIMIT_GOODS_BASE { get { return GetValue(OperatorLimit.LIMIT_GOODS_BASE); } }
        public static bool LIMIT_GOODS_BASEUNITPRICE { get { return GetValue(OperatorLimit.LIMIT_GOODS_BASEUNITPRICE); } }
        public static bool LIMIT_GOODS_BASE_ADDNEW { get { return GetValue(OperatorLimit.LIMIT_GOODS_BASE_ADDNEW); } }
        public static bool LIMIT_GOODS_BASE_EDIT { get { return GetValue(OperatorLimit.LIMIT_GOODS_BASE_EDIT); } }
        /// <summary>
        /// "RECPRICE" does not end in "PRINT", so this flag reads offset 0.
        /// </summary>
        public static bool LIMIT_GOODS_BASE_RECPRICE { get { return GetValue(OperatorLimit.LIMIT_GOODS_BASE_RECPRICE); } }
        public static bool LIMIT_GOODS_SEARCH_DETAIL_QUERY { get { return GetValue(OperatorLimit.LIMIT_GOODS_SEARCH_DETAIL_QUERY); } }
        public static bool LIMIT_INCOME_BASE { get { return GetValue(OperatorLimit.LIMIT_INCOME_BASE); } }
        public static bool LIMIT_INCOME_BASE_ADDNEW { get { return GetValue(OperatorLimit.LIMIT_INCOME_BASE_ADDNEW); } }
        public static bool LIMIT_INCOME_BASE_ADDSORT { get { return GetValue(OperatorLimit.LIMIT_INCOME_BASE_ADDSORT); } }
        public static bool LIMIT_INCOME_BASE_DELETE { get { return GetValue(OperatorLimit.LIMIT_INCOME_BASE_DELETE); } }
        public static bool LIMIT_INCOME_BASE_EDIT { get { return GetValue(OperatorLimit.LIMIT_INCOME_BASE_EDIT); } }
        /// <summary>
        /// Offset 3, because the name ends in "PRINT".
        /// </summary>
        public static bool LIMIT_INCOME_BASE_PRINT { get { return GetValue(OperatorLimit.LIMIT_INCOME_BASE_PRINT); } }
        public static bool LIMIT_INCOME_BASE_STOP { get { return GetValue(OperatorLimit.LIMIT_INCOME_BASE_STOP); } }
        /// <summary>
        /// The DELETE and EDIT endings here read offset 0, not any other position.
        /// </summary>
        public static bool LIMIT_INI_BILLSEARCH_DELETE { get { return GetValue(OperatorLimit.LIMIT_INI_BILLSEARCH_DELETE); } }
        public static bool LIMIT_INI_BILLSEARCH_EDIT { get { return GetValue(OperatorLimit.LIMIT_INI_BILLSEARCH_EDIT); } }
        public static bool LIMIT_INPUT_COSTPRICE { get { return GetValue(OperatorLimit.LIMIT_INPUT_COSTPRICE); } }
        public static bool LIMIT_INVOICE_BUYBILLEDIT { get { return GetValue(OperatorLimit.LIMIT_INVOICE_BUYBILLEDIT); } }
        public static bool LIMIT_INVOICE_BUYBILLVIEW { get { return GetValue(OperatorLimit.LIMIT_INVOICE_BUYBILLVIEW); } }
        public static bool LIMIT_INVOICE_SALEBILLEDIT { get { return GetValue(OperatorLimit.LIMIT_INVOICE_SALEBILLEDIT); } }
        /// <summary>
        /// "VIEW" is not tested, so offset 0 is used, the same as the EDIT flag above it.
        /// </summary>
        public static bool LIMIT_INVOICE_SALEBILLVIEW { get { return GetValue(OperatorLimit.LIMIT_INVOICE_SALEBILLVIEW); } }
        public static bool LIMIT_ITEMS_SUMMARY_ADDNEW { get { return GetValue(OperatorLimit.LIMIT_ITEMS_SUMMARY_ADDNEW); } }
        public static bool LIMIT_LEND { get { return GetValue(OperatorLimit.LIMIT_LEND); } }
        public static bool LIMIT_LENDBACK { get { return GetValue(OperatorLimit.LIMIT_LENDBACK); } }
        public static bool LIMIT_LENDBILL_EDIT { get { return GetValue(OperatorLimit.LIMIT_LENDBILL_EDIT); } }
        /// <summary>
        /// Ends in "LOAD", so offset 0 of its own block is read.
        /// </summary>
        public static bool LIMIT_LOADDIYDRAFT_LOAD { get { return GetValue(OperatorLimit.LIMIT_LOADDIYDRAFT_LOAD); } }
        /// <summary>
        /// The whole LOAD_AUDITBILL group ends in "VCHTYPE". Every member is therefore read at
        /// offset 0 of its own block, even where a similar VCHPASS flag elsewhere reads offset 2 of
        /// a different block.
        /// </summary>
        public static bool LIMIT_LOAD_AUDITBILL_ACCOUNT_CREDENCE_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_ACCOUNT_CREDENCE_VCHTYPE); } }
        public static bool LIMIT_LOAD_AUDITBILL_ADVANTAGE_GET_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_ADVANTAGE_GET_VCHTYPE); } }
        public static bool LIMIT_LOAD_AUDITBILL_ADVANTAGE_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_ADVANTAGE_VCHTYPE); } }
        public static bool LIMIT_LOAD_AUDITBILL_ALLOT_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_ALLOT_VCHTYPE); } }
        public static bool LIMIT_LOAD_AUDITBILL_BUYBACK_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_BUYBACK_VCHTYPE); } }
        public static bool LIMIT_LOAD_AUDITBILL_BUY_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_BUY_VCHTYPE); } }
        public static bool LIMIT_LOAD_AUDITBILL_CASH_EXPENSE_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_CASH_EXPENSE_VCHTYPE); } }
        public static bool LIMIT_LOAD_AUDITBILL_CHANGE_PRICE_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_CHANGE_PRICE_VCHTYPE); } }
        public static bool LIMIT_LOAD_AUDITBILL_COMMISSION_BUY_BACK_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_COMMISSION_BUY_BACK_VCHTYPE); } }
        public static bool LIMIT_LOAD_AUDITBILL_COMMISSION_BUY_CHANGE_PRICE_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_COMMISSION_BUY_CHANGE_PRICE_VCHTYPE); } }
        public static bool LIMIT_LOAD_AUDITBILL_COMMISSION_BUY_SEND_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_COMMISSION_BUY_SEND_VCHTYPE); } }
        public static bool LIMIT_LOAD_AUDITBILL_COMMISSION_SALE_BACK_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_COMMISSION_SALE_BACK_VCHTYPE); } }
        public static bool LIMIT_LOAD_AUDITBILL_COMMISSION_SALE_CHANGE_PRICE_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_COMMISSION_SALE_CHANGE_PRICE_VCHTYPE); } }
        public static bool LIMIT_LOAD_AUDITBILL_COMMISSION_SALE_GATHERING_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_COMMISSION_SALE_GATHERING_VCHTYPE); } }
        public static bool LIMIT_LOAD_AUDITBILL_COMMISSION_SALE_SEND_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_COMMISSION_SALE_SEND_VCHTYPE); } }
        public static bool LIMIT_LOAD_AUDITBILL_EXPENSE_ALLOCATE_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_EXPENSE_ALLOCATE_VCHTYPE); } }
        public static bool LIMIT_LOAD_AUDITBILL_EXPENSE_HAPPEN_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_EXPENSE_HAPPEN_VCHTYPE); } }
        public static bool LIMIT_LOAD_AUDITBILL_EXPENSE_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_EXPENSE_VCHTYPE); } }
        /// <summary>
        /// Offset 0, like the rest of the LOAD_AUDITBILL group.
        /// </summary>
        public static bool LIMIT_LOAD_AUDITBILL_FIXED_BUY_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_FIXED_BUY_VCHTYPE); } }
        public static bool LIMIT_LOAD_AUDITBILL_FIXED_DEPRECIATION_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_FIXED_DEPRECIATION_VCHTYPE); } }
        public static bool LIMIT_LOAD_AUDITBILL_FIXED_SALE_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_FIXED_SALE_VCHTYPE); } }
        public static bool LIMIT_LOAD_AUDITBILL_GATHERING_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_GATHERING_VCHTYPE); } }
        public static bool LIMIT_LOAD_AUDITBILL_GETMONEY_ADD_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_GETMONEY_ADD_VCHTYPE); } }
        public static bool LIMIT_LOAD_AUDITBILL_GETMONEY_REDUCE_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_GETMONEY_REDUCE_VCHTYPE); } }
        public static bool LIMIT_LOAD_AUDITBILL_GET_PRICEPROTECT_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_GET_PRICEPROTECT_VCHTYPE); } }
        public static bool LIMIT_LOAD_AUDITBILL_GET_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_GET_VCHTYPE); } }
        public static bool LIMIT_LOAD_AUDITBILL_GIVEME_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_GIVEME_VCHTYPE); } }
        public static bool LIMIT_LOAD_AUDITBILL_GIVE_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_GIVE_VCHTYPE); } }
        public static bool LIMIT_LOAD_AUDITBILL_LOSE_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_LOSE_VCHTYPE); } }
        public static bool LIMIT_LOAD_AUDITBILL_MONEY_CHANGE_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_MONEY_CHANGE_VCHTYPE); } }
        public static bool LIMIT_LOAD_AUDITBILL_OTHER_INCOME_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_OTHER_INCOME_VCHTYPE); } }
        public static bool LIMIT_LOAD_AUDITBILL_PAYMENT_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_PAYMENT_VCHTYPE); } }
        /// <summary>
        /// Offset 0. The ending "VCHTYPE" decides this, not the word "AUDIT" inside the name.
        /// </summary>
        public static bool LIMIT_LOAD_AUDITBILL_PRICEPROTECT_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_PRICEPROTECT_VCHTYPE); } }
        public static bool LIMIT_LOAD_AUDITBILL_PRICE_ALLOT_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_PRICE_ALLOT_VCHTYPE); } }
        public static bool LIMIT_LOAD_AUDITBILL_PRODUCE_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_PRODUCE_VCHTYPE); } }
        public static bool LIMIT_LOAD_AUDITBILL_PUTMONEY_REDUCE_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_PUTMONEY_REDUCE_VCHTYPE); } }
        public static bool LIMIT_LOAD_AUDITBILL_RETAILSALE_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_RETAILSALE_VCHTYPE); } }
        public static bool LIMIT_LOAD_AUDITBILL_SALEBACK_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_SALEBACK_VCHTYPE); } }
        /// <summary>
        /// Last of the LOAD_AUDITBILL group, read at offset 0.
        /// </summary>
        public static bool LIMIT_LOAD_AUDITBILL_SALE_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_SALE_VCHTYPE); } }
        /// <summary>
        /// Offset 2, because the name ends in "PASS".
        /// </summary>
        public static bool LIMIT_LOSE_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_LOSE_VCHPASS); } }
        /// <summary>
        /// "BILL" is not tested, so offset 0 is read.
        /// </summary>
        public static bool LIMIT_MODIFYAUDIT_BILL { get { return GetValue(OperatorLimit.LIMIT_MODIFYAUDIT_BILL); } }
        public static bool LIMIT_MODIFYPRICETRACKPRICE { get { return GetValue(OperatorLimit.LIMIT_MODIFYPRICETRACKPRICE); } }
        /// <summary>
        /// Offset 2, because of the "VCHPASS" ending.
        /// </summary>
        public static bool LIMIT_MONEY_CHANGE_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_MONEY_CHANGE_VCHPASS); } }
        public static bool LIMIT_MUTI_GOODS_SEAL_DETAIL_QUERY { get { return GetValue(OperatorLimit.LIMIT_MUTI_GOODS_SEAL_DETAIL_QUERY); } }
        public static bool LIMIT_NEAR_VALIDDATE_QUERY { get { return GetValue(OperatorLimit.LIMIT_NEAR_VALIDDATE_QUERY); } }
        /// <summary>
        /// Plain name, offset 0.
        /// </summary>
        public static bool LIMIT_OA_COLUMN_MANAGE { get { return GetValue(OperatorLimit.LIMIT_OA_COLUMN_MANAGE); } }
        public static bool LIMIT_ONLINE_INFO { get { return GetValue(OperatorLimit.LIMIT_ONLINE_INFO); } }
        public static bool LIMIT_OTHER_INCOME_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_OTHER_INCOME_VCHPASS); } }
        /// <summary>
        /// The three OPERATIONSORT flags (ADDNEW, DELETE, EDIT) each read offset 0 of separate
        /// blocks.
        /// </summary>
        public static bool LIMIT_OTHER_OPERATIONSORT_ADDNEW { get { return GetValue(OperatorLimit.LIMIT_OTHER_OPERATIONSORT_ADDNEW); } }
        public static bool LIMIT_OTHER_OPERATIONSORT_DELETE { get { return GetValue(OperatorLimit.LIMIT_OTHER_OPERATIONSORT_DELETE); } }
        public static bool LIMIT_OTHER_OPERATIONSORT_EDIT { get { return GetValue(OperatorLimit.LIMIT_OTHER_OPERATIONSORT_EDIT); } }
        /// <summary>
        /// Offset 0. This flag and the two that follow read separate blocks.
        /// </summary>
        public static bool LIMIT_OUTDATE_GATHERING { get { return GetValue(OperatorLimit.LIMIT_OUTDATE_GATHERING); } }
        public static bool LIMIT_OUTDATE_PAYHERING { get { return GetValue(OperatorLimit.LIMIT_OUTDATE_PAYHERING); } }
        public static bool LIMIT_OUTDATE_PAYSTOP { get { return GetValue(OperatorLimit.LIMIT_OUTDATE_PAYSTOP); } }
        /// <summary>
        /// The whole member name "LIMIT_PASS" ends in "PASS", so it reads offset 2, not offset 0.
        /// </summary>
        public static bool LIMIT_PASS { get { return GetValue(OperatorLimit.LIMIT_PASS); } }
        public static bool LIMIT_PAY_REDUCE_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_PAY_REDUCE_VCHPASS); } }
        public static bool LIMIT_PAY_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_PAY_VCHPASS); } }
        /// <summary>
        /// "VIEW" is not tested, so offset 0.
        /// </summary>
        public static bool LIMIT_PREPRICE_VIEW { get { return GetValue(OperatorLimit.LIMIT_PREPRICE_VIEW); } }
        public static bool LIMIT_PRICEINFO_GENERATE { get { return GetValue(OperatorLimit.LIMIT_PRICEINFO_GENERATE); } }
        public static bool LIMIT_PRICEPROTECT_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_PRICEPROTECT_VCHPASS); } }
        /// <summary>
        /// Offset 2 for this posting flag. Its VCHTYPE sibling on the next line reads offset 0.
        /// </summary>
        public static bool LIMIT_PRICE_ALLOT_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_PRICE_ALLOT_VCHPASS); } }
        public static bool LIMIT_PRICE_ALLOT_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_PRICE_ALLOT_VCHTYPE); } }
        public static bool LIMIT_PRODUCT_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_PRODUCT_VCHPASS); } }
        public static bool LIMIT_PTYPE_MULTICODE_EDIT { get { return GetValue(OperatorLimit.LIMIT_PTYPE_MULTICODE_EDIT); } }
        /// <summary>
        /// Plain name, offset 0.
        /// </summary>
        public static bool LIMIT_QP_VIPCARD_ISDISCOUNT { get { return GetValue(OperatorLimit.LIMIT_QP_VIPCARD_ISDISCOUNT); } }
        public static bool LIMIT_RELATEDORDERBILL_SEARCH { get { return GetValue(OperatorLimit.LIMIT_RELATEDORDERBILL_SEARCH); } }
        public static bool LIMIT_RETAILSALE_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_RETAILSALE_VCHPASS); } }
        public static bool LIMIT_RETAILSALE_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_RETAILSALE_VCHTYPE); } }
        /// <summary>
        /// Offset 0. Like every flag here, it is false when the operator's string is shorter than
        /// this member's number times 4 plus 1.
        /// </summary>
        public static bool LIMIT_SALEANDGIVE_BILL { get { return GetValue(OperatorLimit.LIMIT_SALEANDGIVE_BILL); } }
        public static bool LIMIT_SALEORDER { get { return GetValue(OperatorLimit.LIMIT_SALEORDER); } }
        public static bool LIMIT_SALEORDER_IMPORT { get { return GetValue(OperatorLimit.LIMIT_SALEORDER_IMPORT); } }
        /// <summary>
        /// Ends in "LOAD", so offset 0. The next line ends in "VCHPASS" and uses offset 2.
        /// </summary>
        public static bool LIMIT_SALESHAREFEEBILL_VCHTYPE_LOAD { get { return GetValue(OperatorLimit.LIMIT_SALESHAREFEEBILL_VCHTYPE_LOAD); } }
        public static bool LIMIT_SALESHAREFEEBILL_VCHTYPE_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_SALESHAREFEEBILL_VCHTYPE_VCHPASS); } }
        /// <summary>
        /// "SERIALIN" is not tested, so offset 0.
        /// </summary>
        public static bool LIMIT_SALE_BACK_SERIALIN { get { return GetValue(OperatorLimit.LIMIT_SALE_BACK_SERIALIN); } }
        public static bool LIMIT_SALE_BACK_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_SALE_BACK_VCHPASS); } }
        public static bool LIMIT_SALE_BACK_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_SALE_BACK_VCHTYPE); } }
        /// <summary>
        /// The "_PASS" ending puts this at offset 2, matching the buy-side flag of the same shape.
        /// </summary>
        public static bool LIMIT_SALE_GOODSEXCHANGE_PASS { get { return GetValue(OperatorLimit.LIMIT_SALE_GOODSEXCHANGE_PASS); } }
        public static bool LIMIT_SALE_GOODSEXCHANGE_VIEW { get { return GetValue(OperatorLimit.LIMIT_SALE_GOODSEXCHANGE_VIEW); } }
        /// <summary>
        /// Plain IMPORT flag, offset 0.
        /// </summary>
        public static bool LIMIT_SALE_IMPORT { get { return GetValue(OperatorLimit.LIMIT_SALE_IMPORT); } }
        public static bool LIMIT_SALE_ORDER_ALERM { get { return GetValue(OperatorLimit.LIMIT_SALE_ORDER_ALERM); } }
        public static bool LIMIT_SALE_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_SALE_VCHPASS); } }
        public static bool LIMIT_SALE_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_SALE_VCHTYPE); } }
        /// <summary>
        /// The three serial flags (DEAL, DELETE, SEARCH) each read offset 0 of their own blocks.
        /// </summary>
        public static bool LIMIT_SERIAL_DEAL { get { return GetValue(OperatorLimit.LIMIT_SERIAL_DEAL); } }
        public static bool LIMIT_SERIAL_DELETE { get { return GetValue(OperatorLimit.LIMIT_SERIAL_DELETE); } }
        public static bool LIMIT_SERIAL_SEARCH { get { return GetValue(OperatorLimit.LIMIT_SERIAL_SEARCH); } }
        /// <summary>
        /// Offset 0. The length of the name does not matter, only its last letters.
        /// </summary>
        public static bool LIMIT_STOCKAGE_ANALYSE_DATARANGE_DETAIL_QUERY { get { return GetValue(OperatorLimit.LIMIT_STOCKAGE_ANALYSE_DATARANGE_DETAIL_QUERY); } }
        public static bool LIMIT_STOCKAGE_ANALYSE_DETAIL_QUERY { get { return GetValue(OperatorLimit.LIMIT_STOCKAGE_ANALYSE_DETAIL_QUERY); } }
        /// <summary>
        /// The STOCKCHECK group all uses endings other than "PASS" and "PRINT", so each flag reads
        /// offset 0 of its own block.
        /// </summary>
        public static bool LIMIT_STOCKCHECK_ADDNEW { get { return GetValue(OperatorLimit.LIMIT_STOCKCHECK_ADDNEW); } }
        public static bool LIMIT_STOCKCHECK_BATCH { get { return GetValue(OperatorLimit.LIMIT_STOCKCHECK_BATCH); } }
        public static bool LIMIT_STOCKCHECK_CHECKINTERFACE { get { return GetValue(OperatorLimit.LIMIT_STOCKCHECK_CHECKINTERFACE); } }
        public static bool LIMIT_STOCKCHECK_DELETE { get { return GetValue(OperatorLimit.LIMIT_STOCKCHECK_DELETE); } }
        /// <summary>
        /// "DELETEALL" is read at offset 0 of a block separate from the plain DELETE flag on the
        /// previous line, so either can be granted without the other.
        /// </summary>
        public static bool LIMIT_STOCKCHECK_DELETEALL { get { return GetValue(OperatorLimit.LIMIT_STOCKCHECK_DELETEALL); } }
        public static bool LIMIT_STOCKCHECK_EDIT { get { return GetValue(OperatorLimit.LIMIT_STOCKCHECK_EDIT); } }
        public static bool LIMIT_STOCKCHECK_HANDLE { get { return GetValue(OperatorLimit.LIMIT_STOCKCHECK_HANDLE); } }
        public static bool LIMIT_STOCKCHECK_MODIFYSTATE { get { return GetValue(OperatorLimit.LIMIT_STOCKCHECK_MODIFYSTATE); } }
        /// <summary>
        /// Offset 0 like the rest of the STOCKCHECK flags.
        /// </summary>
        public static bool LIMIT_STOCKCHECK_SHOWKCINFO { get { return GetValue(OperatorLimit.LIMIT_STOCKCHECK_SHOWKCINFO); } }
        public static bool LIMIT_STOCKCHECK_SUMMARY { get { return GetValue(OperatorLimit.LIMIT_STOCKCHECK_SUMMARY); } }
        /// <summary>
        /// Plain name, offset 0.
        /// </summary>
        public static bool LIMIT_STOPMONEY_GATHING { get { return GetValue(OperatorLimit.LIMIT_STOPMONEY_GATHING); } }
        public static bool LIMIT_SUPPLY_BASE { get { return GetValue(OperatorLimit.LIMIT_SUPPLY_BASE); } }
        public static bool LIMIT_SUPPLY_BASE_ADDNEW { get { return GetValue(OperatorLimit.LIMIT_SUPPLY_BASE_ADDNEW); } }
        /// <summary>
        /// "CONTINOUSPRINT" ends in "PRINT", so this search-screen flag is read at the print
        /// position, offset 3.
        /// </summary>
        public static bool LIMIT_VCH_SEARCH_CONTINOUSPRINT { get { return GetValue(OperatorLimit.LIMIT_VCH_SEARCH_CONTINOUSPRINT); } }
        public static bool LIMIT_VIPCARD_TYPE_SET { get { return GetValue(OperatorLimit.LIMIT_VIPCARD_TYPE_SET); } }
        /// <summary>
        /// "QUERY" is not tested, so offset 0.
        /// </summary>
        public static bool LIMIT_VIPCLIENT_INFO_QUERY { get { return GetValue(OperatorLimit.LIMIT_VIPCLIENT_INFO_QUERY); } }
        public static bool LIMIT_VIPGOODSINFO_EDIT { get { return GetValue(OperatorLimit.LIMIT_VIPGOODSINFO_EDIT); } }
        /// <summary>
        /// Offset 0. Nothing in the name ends in a tested suffix.
        /// </summary>
        public static bool LIMIT_VIPJFRULE_MANAGE { get { return GetValue(OperatorLimit.LIMIT_VIPJFRULE_MANAGE); } }
        public static bool LIMIT_VIRTUALSTOCKSTATUS_DETAIL_QUERY { get { return GetValue(OperatorLimit.LIMIT_VIRTUALSTOCKSTATUS_DETAIL_QUERY); } }
        /// <summary>
        /// "SET" is not tested, so offset 0.
        /// </summary>
        public static bool LIMIT_VIRTUALSTOCKSTATUS_EXPRESS_SET { get { return GetValue(OperatorLimit.LIMIT_VIRTUALSTOCKSTATUS_EXPRESS_SET); } }
        public static bool LIMIT_YEJI_FENPEI { get { return GetValue(OperatorLimit.LIMIT_YEJI_FENPEI); } }
        public static bool LIMIT_ZERO_COST_INPUT { get { return GetValue(OperatorLimit.LIMIT_ZERO_COST_INPUT); } }
        /// <summary>
        /// Last property, read at offset 0. A new flag needs an OperatorLimit member plus a getter
        /// like these, and the member's name ending alone decides which of the three positions it
        /// reads.
        /// </summary>
        public static bool LIMIT_ZERO_PRICE_ALERT { get { return GetValue(OperatorLimit.LIMIT_ZERO_PRICE_ALERT); } }

        /// <summary>
        /// 当前操作员是否有此权限：操作员权限串（UserInfo.lim，Gp_GetAUserLim 取出）
        /// </summary>
        public static bool CheckLimit(OperatorLimit limit)
        {
            // Fetches UserInfo.lim at every call and keeps no copy. The string returned at that
            // moment decides the answer, and a null string yields false in the overload below.
            return CheckLimit(limit, UserInfo.lim);
        }

        /// <summary>
        /// 权限串 lim 中 limit 的权限：每个权限编号占 4 位，依次为 查看、录入、过账、打印（客户端 LimitUtils、用户权限页 UserLimitAction 所写，
        /// CopyRightHelper 的 SUBSTRING 所改），'1' 为有；过账权限（…PASS）读过账位，打印权限（…PRINT）读打印位，其余读查看位（权限页只设查看的 "1000" 项）
        /// </summary>
        public static bool CheckLimit(OperatorLimit limit, string lim)
        {
            // For a defined member this is its name. For a number with no named member, ToString
            // gives digits, which end in neither suffix, so offset 0 is used. If two members share
            // a number, which name is returned is not fixed, so the chosen offset could differ.
            string name = limit.ToString();
            // Base is the enum number times 4. "PASS" is tested before "PRINT", but no name can
            // end in both, so the order changes nothing. Example: number 3 ending in "VCHPASS"
            // gives 14; number 3 ending in "PRINT" gives 15; number 3 otherwise gives 12.
            int index = (int)limit * 4 + (name.EndsWith("PASS") ? 2 : name.EndsWith("PRINT") ? 3 : 0);
            // The && order matters. The null test comes before lim.Length. The limit >= 0 test
            // comes before indexing, so negative members return false instead of reading a
            // negative index. Example: with lim "1010", number 0 gives lim[0] true, a PASS name
            // gives lim[2] true, a PRINT name gives lim[3] false, and number 1 gives index 4,
            // which fails 4 < 4.
            return lim != null && limit >= 0 && index < lim.Length && lim[index] == '1';
        }

        /// <summary>
        /// The single funnel shared by every property above. Changing how all the flags are looked
        /// up only needs this method changed. Having no access modifier, it is private to Limit.
        /// </summary>
        static bool GetValue(OperatorLimit limit)
        {
            // Always goes through the one-argument overload, so the properties test the current
            // operator's string. Code that needs to check some other string must call
            // CheckLimit(limit, lim) directly.
            return CheckLimit(limit);
        }

        /// <summary>
        /// 操作员权限修改后，清除缓存的操作员信息（含权限串）
        /// </summary>
        public static void InvalidateCache()
        {
            // Limit stores no permission data itself, so there is nothing to clear here. Once
            // UserInfo drops its cached data, the next property read goes through UserInfo.lim
            // again and reflects the edited permissions.
            UserInfo.InvalidateCache();
        }

        /// <summary>
        /// The per-user form of InvalidateCache. It does no checking of its own on userID.
        /// </summary>
        public static void InvalidateUserCache(string userID)
        {
            // Passes userID through unchanged, so what happens with a null or empty id, or an id
            // that was never cached, depends entirely on UserInfo.InvalidateUserCache.
            UserInfo.InvalidateUserCache(userID);
        }
      }
}
