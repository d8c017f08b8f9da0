/*
 * Exposes one read-only static bool per export right on the static partial class Limit. Each
 * property passes the OperatorLimit member that is spelled exactly like the property to GetValue
 * and returns that result unchanged. Nothing is stored in this file, so every read makes a fresh
 * GetValue call and reflects whatever GetValue reports at that moment. The properties share no
 * state here and need no call order; the #region blocks only group them by menu area for reading.
 * To add a right, add a property whose name and OperatorLimit argument match, as the existing ones
 * do.
 */
using CarpaServer.Common;

namespace CarpaServer
{
    public static partial class Limit
    {
        #region  经营分析－商品进销存分析
        /// <summary>
        /// 商品进销存统计
        /// </summary>
        public static bool LIMIT_GOODS_BUY_STAT_EXPORT { get { return GetValue(OperatorLimit.LIMIT_GOODS_BUY_STAT_EXPORT); } }
        /// <summary>
        /// 商品供应分布
        /// </summary>
        public static bool LIMIT_SUPPLY_BUY_STAT_EXPORT { get { return GetValue(OperatorLimit.LIMIT_SUPPLY_BUY_STAT_EXPORT); } }
       
        /// <summary>
        /// 经营综合日报表
        /// </summary>
        public static bool LIMIT_GIVEME_P_VCHTYPE_EXPORT { get { return GetValue(OperatorLimit.LIMIT_GIVEME_P_VCHTYPE_EXPORT); } }
        /// <summary>
        /// 经营综合分析表
        /// </summary>
        public static bool LIMIT_GIVEME_B_VCHTYPE_EXPORT { get { return GetValue(OperatorLimit.LIMIT_GIVEME_B_VCHTYPE_EXPORT); } }

        /// <summary>
        /// 商品采购进销存月报表
        /// </summary>
        public static bool LIMIT_BUY_PTYPEMONTH_QUERY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_BUY_PTYPEMONTH_QUERY_EXPORT); } }
        /// <summary>
        /// 经销商采购进销存月报表
        /// </summary>
        public static bool LIMIT_BUY_BTYPEMONTH_QUERY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_BUY_BTYPEMONTH_QUERY_EXPORT); } }

        /// <summary>
        /// 采购进货在途异常报警
        /// </summary>
        public static bool LIMIT_BUY_ORDER_ALERM_EXPORT { get { return GetValue(OperatorLimit.LIMIT_BUY_ORDER_ALERM_EXPORT); } }

        /// <summary>
        /// 按商品类型进销存汇总表
        /// </summary>
        public static bool LIMIT_QP_BTYPESALEANSI_EXPORT { get { return GetValue(OperatorLimit.LIMIT_QP_BTYPESALEANSI_EXPORT); } }
        #endregion
        #region 经营管理－商品调拨
        /// <summary>
        /// 商品调拨
        /// </summary>
        public static bool LIMIT_ALLOT_EXPORT { get { return GetValue(OperatorLimit.LIMIT_ALLOT_EXPORT); } }
        /// <summary>
        /// 调价管理
        /// </summary>
        public static bool LIMIT_PRICE_ALLOT_EXPORT { get { return GetValue(OperatorLimit.LIMIT_PRICE_ALLOT_EXPORT); } }
        /// <summary>
        /// 各分店商品调拨申请
        /// </summary>
        public static bool LIMIT_STYPE_ALLOTOUT_EXPORT { get { return GetValue(OperatorLimit.LIMIT_STYPE_ALLOTOUT_EXPORT); } }
        /// <summary>
        /// 各分店调入单位商品调拨入库
        /// </summary>
        public static bool LIMIT_STYPE_ALLOTIN_EXPORT { get { return GetValue(OperatorLimit.LIMIT_STYPE_ALLOTIN_EXPORT); } }
        /// <summary>
        /// 商品调拨查询
        /// </summary>
        public static bool LIMIT_ALLOT_QUERY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_ALLOT_QUERY_EXPORT); } }
        /// <summary>
        /// 各分公司发出商品调拨申请查询
        /// </summary>
        public static bool LIMIT_STYPE_ALLOTOUT_VCHTYPE_QUERY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_STYPE_ALLOTOUT_VCHTYPE_QUERY_EXPORT); } }
        /// <summary>
        /// 各分公司调入单位商品调拨入库查询
        /// </summary>
        public static bool LIMIT_STYPE_ALLOTIN_VCHTYPE_QUERY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_STYPE_ALLOTIN_VCHTYPE_QUERY_EXPORT); } }
        #endregion
        #region 经营管理－盘点损益
        /// <summary>
        /// 库存盘点
        /// </summary>
        public static bool LIMIT_STOCKCHECK_EXPORT { get { return GetValue(OperatorLimit.LIMIT_STOCKCHECK_EXPORT); } }
        /// <summary>
        /// 商品报损
        /// </summary>
        public static bool LIMIT_LOSE_EXPORT { get { return GetValue(OperatorLimit.LIMIT_LOSE_EXPORT); } }
        /// <summary>
        /// 商品报溢
        /// </summary>
        public static bool LIMIT_GET_EXPORT { get { return GetValue(OperatorLimit.LIMIT_GET_EXPORT); } }
        /// <summary>
        /// 盘点单
        /// </summary>
        public static bool LIMIT_LEND_EXPORT { get { return GetValue(OperatorLimit.LIMIT_LEND_EXPORT); } }
        /// <summary>
        /// 商品报损单
        /// </summary>
        public static bool LIMIT_BORROW_EXPORT { get { return GetValue(OperatorLimit.LIMIT_BORROW_EXPORT); } }
        /// <summary>
        /// 商品报溢单
        /// </summary>
        public static bool LIMIT_LENDBACK_EXPORT { get { return GetValue(OperatorLimit.LIMIT_LENDBACK_EXPORT); } }
        /// <summary>
        /// These four rights have no summary, but they work like their neighbours: each read passes
        /// the matching OperatorLimit member to GetValue and returns that bool directly.
        /// </summary>
        public static bool LIMIT_BORROWBACK_EXPORT { get { return GetValue(OperatorLimit.LIMIT_BORROWBACK_EXPORT); } }
        /// <summary>
        /// Its place in this region has no effect on how the value is looked up; only the
        /// OperatorLimit member passed to GetValue decides the result, so moving it to another
        /// region changes nothing at run time.
        /// </summary>
        public static bool LIMIT_PRODUCT_EXPORT { get { return GetValue(OperatorLimit.LIMIT_PRODUCT_EXPORT); } }
        /// <summary>
        /// When renaming this right, change the property and its OperatorLimit argument together.
        /// The getter compiles only if OperatorLimit has a member with that exact name, and callers
        /// compile only against the property name, so renaming one side alone breaks the build.
        /// </summary>
        public static bool LIMIT_LEND_SEARCH_EXPORT { get { return GetValue(OperatorLimit.LIMIT_LEND_SEARCH_EXPORT); } }
        /// <summary>
        /// The same rule applies here: the property name is what callers read, and the
        /// OperatorLimit member is what GetValue receives. Keeping the two spelled identically
        /// keeps the naming pattern that the rest of the class follows.
        /// </summary>
        public static bool LIMIT_BORROW_SEARCH_EXPORT { get { return GetValue(OperatorLimit.LIMIT_BORROW_SEARCH_EXPORT); } }
        /// <summary>
        /// 盘点损益查询
        /// </summary>
        public static bool LIMIT_LENDBORROW_SEARCH_EXPORT
        {
            // Written as a block getter instead of on one line, but it behaves the same: the value
            // comes straight from GetValue for LIMIT_LENDBORROW_SEARCH_EXPORT and is not kept
            // between reads.
            get { return GetValue(OperatorLimit.LIMIT_LENDBORROW_SEARCH_EXPORT); }
        }
        #endregion

        #region  经营分析－商品库存分析
        /// <summary>
        ///库存卡片
        /// </summary>
        public static bool LIMIT_SERIAL_SEARCH_EXPORT { get { return GetValue(OperatorLimit.LIMIT_SERIAL_SEARCH_EXPORT); } }
        /// <summary>
        /// 收发存汇总表
        /// </summary>
        public static bool LIMIT_SERIAL_DEAL_EXPORT { get { return GetValue(OperatorLimit.LIMIT_SERIAL_DEAL_EXPORT); } }
        /// <summary>
        /// No summary here. Like the rest, the property has only a getter, so callers can read this
        /// right through Limit but cannot set it there.
        /// </summary>
        public static bool LIMIT_BORROWLENDSERIAL_SEARCH_EXPORT { get { return GetValue(OperatorLimit.LIMIT_BORROWLENDSERIAL_SEARCH_EXPORT); } }
        #endregion
        #region  查询－库存查询
        /// <summary>
        /// 库存查询
        /// </summary>
        public static bool LIMIT_GOODS_SEARCH_EXPORT { get { return GetValue(OperatorLimit.LIMIT_GOODS_SEARCH_EXPORT); } }
        /// <summary>
        /// 商品存货资金
        /// </summary>
        public static bool LIMIT_QP_STOCKCARGOSPACE_EXPORT { get { return GetValue(OperatorLimit.LIMIT_QP_STOCKCARGOSPACE_EXPORT); } }
        /// <summary>
        /// 虚拟库存查询
        /// </summary>
        public static bool LIMIT_VIRTUALSTOCKSTATUS_EXPORT { get { return GetValue(OperatorLimit.LIMIT_VIRTUALSTOCKSTATUS_EXPORT); } }
        /// <summary>
        /// 商品配送查询
        /// </summary>
        public static bool LIMIT_GOODS_DISTRIBUTING_SEARCH_EXPORT { get { return GetValue(OperatorLimit.LIMIT_GOODS_DISTRIBUTING_SEARCH_EXPORT); } }
        /// <summary>
        /// 商品集货查询
        /// </summary>
        public static bool LIMIT_GOODS_COLLECT_SEARCH_EXPORT { get { return GetValue(OperatorLimit.LIMIT_GOODS_COLLECT_SEARCH_EXPORT); } }
        /// <summary>
        /// 历史进出库明细查询
        /// </summary>
        public static bool LIMIT_GOODS_InOutStock_SEARCH_EXPORT { get { return GetValue(OperatorLimit.LIMIT_GOODS_InOutStock_SEARCH_EXPORT); } }
        /// <summary>
        /// 调拨分布管理
        /// </summary>
        public static bool LIMIT_DIAOBO_FENBU_EXPORT { get { return GetValue(OperatorLimit.LIMIT_DIAOBO_FENBU_EXPORT); } }
        /// <summary>
        /// 业绩目标（年）设置
        /// </summary>
        public static bool LIMIT_MUTI_GOODS_SEAL_EXPORT { get { return GetValue(OperatorLimit.LIMIT_MUTI_GOODS_SEAL_EXPORT); } }
        /// <summary>
        /// 保质期查询
        /// </summary>
        public static bool LIMIT_GOODSVALIDDATE_QUERY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_GOODSVALIDDATE_QUERY_EXPORT); } }
        /// <summary>
        /// 商品批号追踪
        /// </summary>
        public static bool LIMIT_GOODSNUMBER_TRACK_EXPORT { get { return GetValue(OperatorLimit.LIMIT_GOODSNUMBER_TRACK_EXPORT); } }
        #endregion
        #region 查询－仓库查询
        /// <summary>
        /// 库存预警(上限)
        /// </summary>
        public static bool LIMIT_QP_STOCKALERM_UP_EXPORT { get { return GetValue(OperatorLimit.LIMIT_QP_STOCKALERM_UP_EXPORT); } }
        /// <summary>
        /// 库存预警(下限)
        /// </summary>
        public static bool LIMIT_QP_STOCKALERM_DOWN_EXPORT { get { return GetValue(OperatorLimit.LIMIT_QP_STOCKALERM_DOWN_EXPORT); } }
        /// <summary>
        /// 临近超期商品查询
        /// </summary>
        public static bool LIMIT_NEAR_VALIDDATE_QUERY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_NEAR_VALIDDATE_QUERY_EXPORT); } }
        /// <summary>
        /// 仓库产品型号查询
        /// </summary>
        public static bool LIMIT_PRODUCEMODEL_EXPORT { get { return GetValue(OperatorLimit.LIMIT_PRODUCEMODEL_EXPORT); } }
        /// <summary>
        /// 包装统计
        /// </summary>
        public static bool LIMIT_QP_PACKAGESTAT_EXPORT { get { return GetValue(OperatorLimit.LIMIT_QP_PACKAGESTAT_EXPORT); } }
        /// <summary>
        /// 各分店库存状态查询
        /// </summary>
        public static bool LIMIT_QP_STOCKFLOW_EXPORT { get { return GetValue(OperatorLimit.LIMIT_QP_STOCKFLOW_EXPORT); } }
        /// <summary>
        /// 各分店商品类型成本分布查询
        /// </summary>
        public static bool LIMIT_QP_STOCKPTYPEANSI_EXPORT { get { return GetValue(OperatorLimit.LIMIT_QP_STOCKPTYPEANSI_EXPORT); } }
        /// <summary>
        /// 按类别库存计算设置
        /// </summary>
        public static bool LIMIT_QP_STOCKALERM_SET_EXPORT { get { return GetValue(OperatorLimit.LIMIT_QP_STOCKALERM_SET_EXPORT); } }
        #endregion
        #region  销售发票
        /// <summary>
        /// 销售发票
        /// </summary>
        public static bool LIMIT_INVOICE_SALEBILL_EXPORT { get { return GetValue(OperatorLimit.LIMIT_INVOICE_SALEBILL_EXPORT); } }
        /// <summary>
        /// 采购发票
        /// </summary>
        public static bool LIMIT_INVOICE_BUYBILL_EXPORT { get { return GetValue(OperatorLimit.LIMIT_INVOICE_BUYBILL_EXPORT); } }
        #endregion
        #region  收款销售发票
        /// <summary>
        /// 收款单
        /// </summary>
        public static bool LIMIT_GATHERING_ADD__EXPORT { get { return GetValue(OperatorLimit.LIMIT_GATHERING_ADD__EXPORT); } }
        /// <summary>
        /// 手工销售发票
        /// </summary>
        public static bool LIMIT_GATHERING_REDUCE_EXPORT { get { return GetValue(OperatorLimit.LIMIT_GATHERING_REDUCE_EXPORT); } }
        /// <summary>
        /// 付款单
        /// </summary>
        public static bool LIMIT_PAY_ADD_EXPORT { get { return GetValue(OperatorLimit.LIMIT_PAY_ADD_EXPORT); } }
        /// <summary>
        /// 手工采购发票
        /// </summary>
        public static bool LIMIT_PAY_REDUCE_EXPORT { get { return GetValue(OperatorLimit.LIMIT_PAY_REDUCE_EXPORT); } }
        /// <summary>
        /// 收款销售发票查询
        /// </summary>
        public static bool LIMIT_GATHERING_EXPORT { get { return GetValue(OperatorLimit.LIMIT_GATHERING_EXPORT); } }
        /// <summary>
        /// 预收款
        /// </summary>
        public static bool LIMIT_PREGATHER_EXPORT { get { return GetValue(OperatorLimit.LIMIT_PREGATHER_EXPORT); } }
        /// <summary>
        /// 付款采购发票查询
        /// </summary>
        public static bool LIMIT_PAY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_PAY_EXPORT); } }
        /// <summary>
        /// 预付款
        /// </summary>
        public static bool LIMIT_PREPAY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_PREPAY_EXPORT); } }
        /// <summary>
        /// 厂商折让
        /// </summary>
        public static bool LIMIT_ADVANTAGE_EXPORT { get { return GetValue(OperatorLimit.LIMIT_ADVANTAGE_EXPORT); } }
        /// <summary>
        /// 厂商折让入账
        /// </summary>
        public static bool LIMIT_ADVANTAGE_GET_VCH_EXPORT { get { return GetValue(OperatorLimit.LIMIT_ADVANTAGE_GET_VCH_EXPORT); } }
        /// <summary>
        /// 价格保护
        /// </summary>
        public static bool LIMIT_PRICEPROTECT_EXPORT { get { return GetValue(OperatorLimit.LIMIT_PRICEPROTECT_EXPORT); } }
        /// <summary>
        /// 价格保护履行
        /// </summary>
        public static bool LIMIT_PRICEPROTECT_GET_EXPORT { get { return GetValue(OperatorLimit.LIMIT_PRICEPROTECT_GET_EXPORT); } }
        /// <summary>
        /// 分公司维修内调单查询
        /// </summary>
        public static bool LIMIT_QP_REPAIR_INTPRICE_EXPORT { get { return GetValue(OperatorLimit.LIMIT_QP_REPAIR_INTPRICE_EXPORT); } }
        /// <summary>
        /// 回访工单查询
        /// </summary>
        public static bool LIMIT_QP_CALLBACK_EXPORT { get { return GetValue(OperatorLimit.LIMIT_QP_CALLBACK_EXPORT); } }
        /// <summary>
        /// 分公司初步故障分析查询
        /// </summary>
        public static bool LIMIT_QP_FIRSTREPAIR_EXPORT { get { return GetValue(OperatorLimit.LIMIT_QP_FIRSTREPAIR_EXPORT); } }
        /// <summary>
        /// 分公司维修接待台账查询
        /// </summary>
        public static bool LIMIT_QP_RECEPTIONREG_EXPORT { get { return GetValue(OperatorLimit.LIMIT_QP_RECEPTIONREG_EXPORT); } }
        /// <summary>
        /// 客户机配件借用单查询
        /// </summary>
        public static bool LIMIT_MATERIALOUTSTOCK_EXPORT { get { return GetValue(OperatorLimit.LIMIT_MATERIALOUTSTOCK_EXPORT); } }
        /// <summary>
        /// 客户机配件归还单查询
        /// </summary>
        public static bool LIMIT_MATERIALBACKSTOCK_EXPORT { get { return GetValue(OperatorLimit.LIMIT_MATERIALBACKSTOCK_EXPORT); } }
        /// <summary>
        /// 业务统计查询
        /// </summary>
        public static bool LIMIT_QP_REPAIRBALANCEBILL_EXPORT { get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRBALANCEBILL_EXPORT); } }
        /// <summary>
        /// 维修出厂单查询
        /// </summary>
        public static bool LIMIT_BACKINGOUTBILL_EXPORT { get { return GetValue(OperatorLimit.LIMIT_BACKINGOUTBILL_EXPORT); } }
        /// <summary>
        /// 车辆求助查询
        /// </summary>
        public static bool LIMIT_QP_SUCCORBILL_EXPORT { get { return GetValue(OperatorLimit.LIMIT_QP_SUCCORBILL_EXPORT); } }
        /// <summary>
        /// 工具入库查询
        /// </summary>
        public static bool LIMIT_TOOLINSTOCK_EXPORT { get { return GetValue(OperatorLimit.LIMIT_TOOLINSTOCK_EXPORT); } }
        /// <summary>
        /// 工具出库查询
        /// </summary>
        public static bool LIMIT_TOOLOUTSTOCK_EXPORT { get { return GetValue(OperatorLimit.LIMIT_TOOLOUTSTOCK_EXPORT); } }
        /// <summary>
        /// 维修洗车台帐查询
        /// </summary>
        public static bool LIMIT_QP_CARWASH_EXPORT { get { return GetValue(OperatorLimit.LIMIT_QP_CARWASH_EXPORT); } }
        /// <summary>
        /// 故障代码查询
        /// </summary>
        public static bool LIMIT_WX_BUG_QUERY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_WX_BUG_QUERY_EXPORT); } }
        /// <summary>
        /// 分公司维修实际使用配件统计表
        /// </summary>
        public static bool LIMIT_QP_REPARIROPRATIONREPORT_EXPORT { get { return GetValue(OperatorLimit.LIMIT_QP_REPARIROPRATIONREPORT_EXPORT); } }
        /// <summary>
        /// 维修故障统计表
        /// </summary>
        public static bool LIMIT_QP_REPAIRITEMSANSI_EXPORT { get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRITEMSANSI_EXPORT); } }
        /// <summary>
        /// 维修工单初步检测查询
        /// </summary>
        public static bool LIMIT_QP_FIRSTREPAIRREPORT_EXPORT { get { return GetValue(OperatorLimit.LIMIT_QP_FIRSTREPAIRREPORT_EXPORT); } }
        /// <summary>
        /// 服务人员执行情况统计表
        /// </summary>
        public static bool LIMIT_QP_REPAIRETYPEANSI_EXPORT { get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRETYPEANSI_EXPORT); } }
        /// <summary>
        /// 维修工单进度查询
        /// </summary>
        public static bool LIMIT_QP_CYCLEQUERY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_QP_CYCLEQUERY_EXPORT); } }
        /// <summary>
        /// 洗车工单查询表
        /// </summary>
        public static bool LIMIT_QP_CARWASHREPORT_EXPORT { get { return GetValue(OperatorLimit.LIMIT_QP_CARWASHREPORT_EXPORT); } }
        /// <summary>
        /// 洗车工单检查表
        /// </summary>
        public static bool LIMIT_QP_CARWASHCHECKREPORT_EXPORT { get { return GetValue(OperatorLimit.LIMIT_QP_CARWASHCHECKREPORT_EXPORT); } }
        /// <summary>
        /// 维修工单查询
        /// </summary>
        public static bool LIMIT_RECEPATION_QUERY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_RECEPATION_QUERY_EXPORT); } }
        /// <summary>
        /// 维修出厂单查询
        /// </summary>
        public static bool LIMIT_BACKINGOUT_QUERY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_BACKINGOUT_QUERY_EXPORT); } }
        /// <summary>
        /// 维修工单实际使用配件查询
        /// </summary>
        public static bool LIMIT_REPAIROPERATION_QUERY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_REPAIROPERATION_QUERY_EXPORT); } }
        /// <summary>
        /// 故障情况查询
        /// </summary>
        public static bool LIMIT_STOPITEMS_QUERY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_STOPITEMS_QUERY_EXPORT); } }
        /// <summary>
        /// 临期未完修工单查询
        /// </summary>
        public static bool LIMIT_EXPIRENOCOMPLETE_QUERY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_EXPIRENOCOMPLETE_QUERY_EXPORT); } }
        /// <summary>
        /// 维修摘单查询
        /// </summary>
        public static bool LIMIT_PICKINGBILL_QUERY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_PICKINGBILL_QUERY_EXPORT); } }
        /// <summary>
        /// 维修摘料查询
        /// </summary>
        public static bool LIMIT_PTYPEPICKINGBILL_QUERY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_PTYPEPICKINGBILL_QUERY_EXPORT); } }
        /// <summary>
        /// 维修摘单工时结算查询
        /// </summary>
        public static bool LIMIT_BALANCEBILL_QUERY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_BALANCEBILL_QUERY_EXPORT); } }
        /// <summary>
        /// 求助工单查询
        /// </summary>
        public static bool LIMIT_SUCCORBILL_QUERY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_SUCCORBILL_QUERY_EXPORT); } }
        /// <summary>
        /// 维修项目成本价格明细查询
        /// </summary>
        public static bool LIMIT_REPAIRCOST_ANSI_EXPORT { get { return GetValue(OperatorLimit.LIMIT_REPAIRCOST_ANSI_EXPORT); } }
        /// <summary>
        /// 维修业务统计
        /// </summary>
        public static bool LIMIT_REPAIROPERATORTYPE_QUERY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_REPAIROPERATORTYPE_QUERY_EXPORT); } }
        /// <summary>
        /// 外送工单查询
        /// </summary>
        public static bool LIMIT_OUTSERVICECAR_QUERY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_OUTSERVICECAR_QUERY_EXPORT); } }
        /// <summary>
        /// 维修结清统计
        /// </summary>
        public static bool LIMIT_REPAIRJDCARTIMES_QUERY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_REPAIRJDCARTIMES_QUERY_EXPORT); } }
        /// <summary>
        /// 维修客户访问查询
        /// </summary>
        public static bool LIMIT_CAREEPAIRCONTDION_QUERY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_CAREEPAIRCONTDION_QUERY_EXPORT); } }
        /// <summary>
        /// 维修销售问题统计报表
        /// </summary>
        public static bool LIMIT_QP_SALEANDREPAIRINPUTACTION_QUERY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_QP_SALEANDREPAIRINPUTACTION_QUERY_EXPORT); } }
        /// <summary>
        /// 返修暨销售成本分析表
        /// </summary>
        public static bool LIMIT_REPAIRSALECOSTFX_QUERY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_REPAIRSALECOSTFX_QUERY_EXPORT); } }
        /// <summary>
        /// 工具收发存统计表
        /// </summary>
        public static bool LIMIT_QP_TOOLINPUTSREPORT_EXPORT { get { return GetValue(OperatorLimit.LIMIT_QP_TOOLINPUTSREPORT_EXPORT); } }
        /// <summary>
        /// 维修工项分析表
        /// </summary>
        public static bool LIMIT_BESPOKEREPAIR_QUERY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_BESPOKEREPAIR_QUERY_EXPORT); } }
        /// <summary>
        /// 业绩目标（月）设置
        /// </summary>
        public static bool LIMIT_YEJI_FENPEI_EXPORT { get { return GetValue(OperatorLimit.LIMIT_YEJI_FENPEI_EXPORT); } }
        /// <summary>
        /// 业绩目标查询
        /// </summary>
        public static bool LIMIT_YEJI_FENPEI_SUM_EXPORT { get { return GetValue(OperatorLimit.LIMIT_YEJI_FENPEI_SUM_EXPORT); } }
        /// <summary>
        /// 管理费计算表
        /// </summary>
        public static bool LIMIT_BTYPE_BUY_SORT_EXPORT { get { return GetValue(OperatorLimit.LIMIT_BTYPE_BUY_SORT_EXPORT); } }
        /// <summary>
        /// 新车订单执行情况查询
        /// </summary>
        public static bool LIMIT_BUYORDER_EXPORT { get { return GetValue(OperatorLimit.LIMIT_BUYORDER_EXPORT); } }

        /// <summary>
        ///VIP、储值、返利兑换单查询
        /// </summary>
        public static bool LIMIT_QP_VIPXCCZ_BILL_EXPORT { get { return GetValue(OperatorLimit.LIMIT_QP_VIPXCCZ_BILL_EXPORT); } }
        /// <summary>
        /// 维修三包维修工单查询
        /// </summary>
        public static bool LIMIT_QP_THREEPACKETSBILL_EXPORT { get { return GetValue(OperatorLimit.LIMIT_QP_THREEPACKETSBILL_EXPORT); } }
        /// <summary>
        /// 维修回访工单
        /// </summary>
        public static bool LIMIT_QP_REPAIRTALKBACK_EXPORT { get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRTALKBACK_EXPORT); } }
        /// <summary>
        /// 维修保险施救工单
        /// </summary>
        public static bool LIMIT_INSURANCEBILL_EXPORT { get { return GetValue(OperatorLimit.LIMIT_INSURANCEBILL_EXPORT); } }
        /// <summary>
        /// 三包工单查询
        /// </summary>
        public static bool LIMIT_THREEPACKETS_QUERY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_THREEPACKETS_QUERY_EXPORT); } }
        /// <summary>
        /// 三包外修项目查询
        /// </summary>
        public static bool LIMIT_PACKETSITEMS_QUERY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_PACKETSITEMS_QUERY_EXPORT); } }
        /// <summary>
        /// 三包维修物料查询统计
        /// </summary>
        public static bool LIMIT_PACKETSPTYPE_QUERY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_PACKETSPTYPE_QUERY_EXPORT); } }
        /// <summary>
        /// 保险明细查询
        /// </summary>
        public static bool LIMIT_INSURANCE_BILL_QUERY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_INSURANCE_BILL_QUERY_EXPORT); } }
        /// <summary>
        /// 保险项目费用查询
        /// </summary>
        public static bool LIMIT_INSURANCEITEMS_BILL_QUERY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_INSURANCEITEMS_BILL_QUERY_EXPORT); } }
        /// <summary>
        /// 保险施救维修材料费用查询
        /// </summary>
        public static bool LIMIT_INSURANCEPTYPE_BILL_QUERY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_INSURANCEPTYPE_BILL_QUERY_EXPORT); } }
        /// <summary>
        /// 回访情况查询
        /// </summary>
        public static bool LIMIT_REPAIRTALKBACKAWOKE_QUERY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_REPAIRTALKBACKAWOKE_QUERY_EXPORT); } }
        /// <summary>
        /// 面试统计报表
        /// </summary>
        public static bool LIMIT_REPAIRINTERVIEWCONTION_QUERY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_REPAIRINTERVIEWCONTION_QUERY_EXPORT); } }
        /// <summary>
        /// 临期保险查询
        /// </summary>
        public static bool LIMIT_INSURANCEEXPIRE_QUERY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_INSURANCEEXPIRE_QUERY_EXPORT); } }
        /// <summary>
        /// 年审提醒
        /// </summary>
        public static bool LIMIT_YEARCHECKALERT_QUERY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_YEARCHECKALERT_QUERY_EXPORT); } }
        #endregion
        #region 查询－财务查询
        /// <summary>
        /// 应收账款
        /// </summary>
        public static bool LIMIT_GATHERING_SEARCH_EXPORT { get { return GetValue(OperatorLimit.LIMIT_GATHERING_SEARCH_EXPORT); } }
         /// <summary>
        /// 应付账款
        /// </summary>
        public static bool LIMIT_PAY_SEARCH_EXPORT { get { return GetValue(OperatorLimit.LIMIT_PAY_SEARCH_EXPORT); } }
         /// <summary>
        /// 业务应收明细
        /// </summary>
        public static bool LIMIT_GATHERING_SEARCH_STYPE_EXPORT {get {return GetValue(OperatorLimit.LIMIT_GATHERING_SEARCH_STYPE_EXPORT); } }
        /// <summary>
        /// 业务应付明细
        /// </summary>
        public static bool LIMIT_PAY_SEARCH_STYPE_EXPORT { get { return GetValue(OperatorLimit.LIMIT_PAY_SEARCH_STYPE_EXPORT); } }
        /// <summary>
        /// 银行存款
        /// </summary>
        public static bool LIMIT_BANKMONEY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_BANKMONEY_EXPORT); } }
        /// <summary>
        /// 客户满意度调查记录
        /// </summary>
        public static bool LIMIT_ACCOUNT_TIME_QUERY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_ACCOUNT_TIME_QUERY_EXPORT); } }
        /// <summary>
        /// 账龄期初-应收款
        /// </summary>
        public static bool LIMIT_OUTDATE_GATHERING_EXPORT { get { return GetValue(OperatorLimit.LIMIT_OUTDATE_GATHERING_EXPORT); } }

        /// <summary>
        /// 账龄期初-应付款
        /// </summary>
        public static bool LIMIT_OUTDATE_PAYHERING_EXPORT { get { return GetValue(OperatorLimit.LIMIT_OUTDATE_PAYHERING_EXPORT); } }

        /// <summary>
        /// 满意度反馈查询
        /// </summary>
        public static bool LIMIT_COMPLETE_ASSAY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_COMPLETE_ASSAY_EXPORT); } }

        /// <summary>
        /// 员工往来对账查询
        /// </summary>
        public static bool LIMIT_EMPLOYEEWLDZ_QUERY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_EMPLOYEEWLDZ_QUERY_EXPORT); } }

        /// <summary>
        /// 增修元账查询
        /// </summary>
        public static bool LIMIT_BATCH_GETQUERY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_BATCH_GETQUERY_EXPORT); } }
        /// <summary>
        /// 减修元账查询
        /// </summary>
        public static bool LIMIT_BATCH_PAYQUERY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_BATCH_PAYQUERY_EXPORT); } }

        /// <summary>
        /// 单据对账管理
        /// </summary>
        public static bool LIMIT_BILLCHECKE_ARAP_EXPORT { get { return GetValue(OperatorLimit.LIMIT_BILLCHECKE_ARAP_EXPORT); } }
        /// <summary>
        /// 客户往来对账
        /// </summary>
        public static bool LIMIT_PTYP_SKJSFX_EXPORT { get { return GetValue(OperatorLimit.LIMIT_PTYP_SKJSFX_EXPORT); } }
        /// <summary>
        ///  供应商往来对账
        /// </summary>
        public static bool LIMIT_PTYP_FKJSFX_EXPORT { get { return GetValue(OperatorLimit.LIMIT_PTYP_FKJSFX_EXPORT); } }
        /// <summary>
        /// 销售业务明细
        /// </summary>
        public static bool LIMIT_SALE_QUERYACCOUNT_EXPORT { get { return GetValue(OperatorLimit.LIMIT_SALE_QUERYACCOUNT_EXPORT); } }
        /// <summary>
        /// 采购业务明细
        /// </summary>
        public static bool LIMIT_BUY_QUERYACCOUNT_EXPORT { get { return GetValue(OperatorLimit.LIMIT_BUY_QUERYACCOUNT_EXPORT); } }
        /// <summary>
        /// 厂商折让查询
        /// </summary>
        public static bool LIMIT_ADVANTAGE_SEARCH_EXPORT { get { return GetValue(OperatorLimit.LIMIT_ADVANTAGE_SEARCH_EXPORT); } }
        /// <summary>
        /// 厂商折让入账查询
        /// </summary>
        public static bool LIMIT_ADVANTAGE_GET_SEARCH_EXPORT { get { return GetValue(OperatorLimit.LIMIT_ADVANTAGE_GET_SEARCH_EXPORT); } }
        /// <summary>
        ///  价格保护履行查询
        /// </summary>
        public static bool LIMIT_PRICEPROTECT_SEARCH_EXPORT { get { return GetValue(OperatorLimit.LIMIT_PRICEPROTECT_SEARCH_EXPORT); } }
        /// <summary>
        ///  价格保护落实查询
        /// </summary>
        public static bool LIMIT_PRICEPROTECT_NOTICE_EXPORT { get { return GetValue(OperatorLimit.LIMIT_PRICEPROTECT_NOTICE_EXPORT); } }
        #endregion
        #region 查询－销售发票查询
        /// <summary>
        /// 销售发票查询
        /// </summary>
        public static bool LIMIT_INVOICE_SALEQUERY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_INVOICE_SALEQUERY_EXPORT); } }
        /// <summary>
        /// 销售记录查询
        /// </summary>
        public static bool LIMIT_INVOICE_SALEBILLQUERY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_INVOICE_SALEBILLQUERY_EXPORT); } }
        /// <summary>
        /// 销售日汇总查询
        /// </summary>
        public static bool LIMIT_INVOICE_SALEMONEYQUERY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_INVOICE_SALEMONEYQUERY_EXPORT); } }
        #endregion
    }
}
