using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaServer.Utils;
using CarpaClient.Utils;
using CarpaServer.Common.Proxy;


namespace CarpaClient {
    public partial class Limit : Galbenia.Windows.Common.IClientCacheConsumer {



        #region 销售限权

        /// <summary>
        /// 组合报价单录入
        /// </summary>
        public static bool LIMIT_COMBINATIONSET_INPUT { get { return GetValue(OperatorLimit.LIMIT_COMBINATIONSET_INPUT); } }

        /// <summary>
        /// 组合报价单查询
        /// </summary>
        public static bool LIMIT_COMBINATIONSET_SEARCH { get { return GetValue(OperatorLimit.LIMIT_COMBINATIONSET_SEARCH); } }

        /// <summary>
        /// 组合报价单打印
        /// </summary>
        public static bool LIMIT_COMBINATIONSET_PRINT { get { return GetValue(OperatorLimit.LIMIT_COMBINATIONSET_PRINT); } }

        /// <summary>
        /// 组合报价单导出
        /// </summary>
        public static bool LIMIT_COMBINATIONSET_EXPORT { get { return GetValue(OperatorLimit.LIMIT_COMBINATIONSET_EXPORT); } }

        /// <summary>
        /// 组合报价单编辑
        /// </summary>
        public static bool LIMIT_COMBINATIONSET_EDIT { get { return GetValue(OperatorLimit.LIMIT_COMBINATIONSET_EDIT); } }

        /// <summary>
        /// 组合报价单查询
        /// </summary>
        public static bool LIMIT_COMBINATIONSET_QUERY { get { return GetValue(OperatorLimit.LIMIT_COMBINATIONSET_QUERY); } }

        /// <summary>
        /// 组合销售单录入
        /// </summary>
        public static bool LIMIT_COMBSET_ORDERBILL_INPUT { get { return GetValue(OperatorLimit.LIMIT_COMBSET_ORDERBILL_INPUT); } }

        /// <summary>
        /// 组合销售单审核
        /// </summary>
        public static bool LIMIT_COMBSET_ORDERBILL_PASS { get { return GetValue(OperatorLimit.LIMIT_COMBSET_ORDERBILL_PASS); } }

        /// <summary>
        /// 组合销售单查询
        /// </summary>
        public static bool LIMIT_COMBSET_ORDERBILL_SEARCH { get { return GetValue(OperatorLimit.LIMIT_COMBSET_ORDERBILL_SEARCH); } }

        /// <summary>
        /// 组合销售单打印
        /// </summary>
        public static bool LIMIT_COMBSET_ORDERBILL_PRINT { get { return GetValue(OperatorLimit.LIMIT_COMBSET_ORDERBILL_PRINT); } }

        /// <summary>
        /// 组合销售单导出
        /// </summary>
        public static bool LIMIT_COMBSET_ORDERBILL_EXPORT { get { return GetValue(OperatorLimit.LIMIT_COMBSET_ORDERBILL_EXPORT); } }

        
        

        /// <summary>
        /// 组合销售单编辑
        /// </summary>
        public static bool LIMIT_COMBSET_ORDERBILL_EDIT { get { return GetValue(OperatorLimit.LIMIT_COMBSET_ORDERBILL_EDIT); } }

        /// <summary>
        /// 组合销售单查询
        /// </summary>
        public static bool LIMIT_COMBSET_ORDERBILL_QUERY { get { return GetValue(OperatorLimit.LIMIT_COMBSET_ORDERBILL_QUERY); } }

        /// <summary>
        /// 组合销售单删除
        /// </summary>
        public static bool LIMIT_COMBSET_ORDERBILL_DEL { get { return GetValue(OperatorLimit.LIMIT_COMBSET_ORDERBILL_DEL); } }

        /// <summary>
        /// 组合销售出库单录入
        /// </summary>
        public static bool LIMIT_COMBSET_OUTORDERBILL_INPUT { get { return GetValue(OperatorLimit.LIMIT_COMBSET_OUTORDERBILL_INPUT); } }

        /// <summary>
        /// 组合销售出库单审核
        /// </summary>
        public static bool LIMIT_COMBSET_OUTORDERBILL_PASS { get { return GetValue(OperatorLimit.LIMIT_COMBSET_OUTORDERBILL_PASS); } }

        /// <summary>
        /// 组合销售出库单查询
        /// </summary>
        public static bool LIMIT_COMBSET_OUTORDERBILL_SEARCH { get { return GetValue(OperatorLimit.LIMIT_COMBSET_OUTORDERBILL_SEARCH); } }

        /// <summary>
        /// 组合销售出库单打印
        /// </summary>
        public static bool LIMIT_COMBSET_OUTORDERBILL_PRINT { get { return GetValue(OperatorLimit.LIMIT_COMBSET_OUTORDERBILL_PRINT); } }

        /// <summary>
        /// 组合销售出库单导出
        /// </summary>
        public static bool LIMIT_COMBSET_OUTORDERBILL_EXPORT { get { return GetValue(OperatorLimit.LIMIT_COMBSET_OUTORDERBILL_EXPORT); } }

        /// <summary>
        /// 组合销售出库单编辑
        /// </summary>
        public static bool LIMIT_COMBSET_OUTORDERBILL_EDIT { get { return GetValue(OperatorLimit.LIMIT_COMBSET_OUTORDERBILL_EDIT); } }

        /// <summary>
        /// 组合销售出库单查询
        /// </summary>
        public static bool LIMIT_COMBSET_OUTORDERBILL_QUERY { get { return GetValue(OperatorLimit.LIMIT_COMBSET_OUTORDERBILL_QUERY); } }

        /// <summary>
        /// 组合销售出库单删除
        /// </summary>
        public static bool LIMIT_COMBSET_OUTORDERBILL_DEL { get { return GetValue(OperatorLimit.LIMIT_COMBSET_OUTORDERBILL_DEL); } }

        /// <summary>
        /// 组合销售退货单录入
        /// </summary>
        public static bool LIMIT_COMBSET_RETURNORDERBILL_INPUT { get { return GetValue(OperatorLimit.LIMIT_COMBSET_RETURNORDERBILL_INPUT); } }

        /// <summary>
        /// 组合销售退货单审核
        /// </summary>
        public static bool LIMIT_COMBSET_RETURNORDERBILL_PASS { get { return GetValue(OperatorLimit.LIMIT_COMBSET_RETURNORDERBILL_PASS); } }

        /// <summary>
        /// 组合销售退货单查询
        /// </summary>
        public static bool LIMIT_COMBSET_RETURNORDERBILL_SEARCH { get { return GetValue(OperatorLimit.LIMIT_COMBSET_RETURNORDERBILL_SEARCH); } }

        /// <summary>
        /// 组合销售退货单打印
        /// </summary>
        public static bool LIMIT_COMBSET_RETURNORDERBILL_PRINT { get { return GetValue(OperatorLimit.LIMIT_COMBSET_RETURNORDERBILL_PRINT); } }

        /// <summary>
        /// 组合销售退货单导出
        /// </summary>
        public static bool LIMIT_COMBSET_RETURNORDERBILL_EXPORT { get { return GetValue(OperatorLimit.LIMIT_COMBSET_RETURNORDERBILL_EXPORT); } }

        /// <summary>
        /// 组合销售退货单编辑
        /// </summary>
        public static bool LIMIT_COMBSET_RETURNORDERBILL_EDIT { get { return GetValue(OperatorLimit.LIMIT_COMBSET_RETURNORDERBILL_EDIT); } }

        /// <summary>
        /// 组合销售退货单查询
        /// </summary>
        public static bool LIMIT_COMBSET_RETURNORDERBILL_QUERY { get { return GetValue(OperatorLimit.LIMIT_COMBSET_RETURNORDERBILL_QUERY); } }

        /// <summary>
        /// 组合销售退货单删除
        /// </summary>
        public static bool LIMIT_COMBSET_RETURNORDERBILL_DEL { get { return GetValue(OperatorLimit.LIMIT_COMBSET_RETURNORDERBILL_DEL); } }

        /// <summary>
        /// 组合报价单查询
        /// </summary>
        public static bool LIMIT_REPORTCOMBSET_ORDERBILL_QUERY { get { return GetValue(OperatorLimit.LIMIT_REPORTCOMBSET_ORDERBILL_QUERY); } }

        /// <summary>
        /// 组合报价单打印
        /// </summary>
        public static bool LIMIT_REPORTCOMBSET_ORDERBILL_PRINT { get { return GetValue(OperatorLimit.LIMIT_REPORTCOMBSET_ORDERBILL_PRINT); } }

        /// <summary>
        /// 组合报价单导出
        /// </summary>
        public static bool LIMIT_REPORTCOMBSET_ORDERBILL_EXPORT { get { return GetValue(OperatorLimit.LIMIT_REPORTCOMBSET_ORDERBILL_EXPORT); } }

        /// <summary>
        /// 组合报价汇总查询
        /// </summary>
        public static bool LIMIT_REPORTCOMBSET_SUMORDERBILL_QUERY { get { return GetValue(OperatorLimit.LIMIT_REPORTCOMBSET_SUMORDERBILL_QUERY); } }

        /// <summary>
        /// 组合报价汇总打印
        /// </summary>
        public static bool LIMIT_REPORTCOMBSET_SUMORDERBILL_PRINT { get { return GetValue(OperatorLimit.LIMIT_REPORTCOMBSET_SUMORDERBILL_PRINT); } }

        /// <summary>
        /// 组合报价汇总导出
        /// </summary>
        public static bool LIMIT_REPORTCOMBSET_SUMORDERBILL_EXPORT { get { return GetValue(OperatorLimit.LIMIT_REPORTCOMBSET_SUMORDERBILL_EXPORT); } }

        /// <summary>
        /// 组合报价统计查询
        /// </summary>
        public static bool LIMIT_REPORTCOMBSET_STATISTICS_QUERY { get { return GetValue(OperatorLimit.LIMIT_REPORTCOMBSET_STATISTICS_QUERY); } }

        /// <summary>
        /// 组合报价统计打印
        /// </summary>
        public static bool LIMIT_REPORTCOMBSET_STATISTICS_PRINT { get { return GetValue(OperatorLimit.LIMIT_REPORTCOMBSET_STATISTICS_PRINT); } }

        /// <summary>
        /// 组合报价统计导出
        /// </summary>
        public static bool LIMIT_REPORTCOMBSET_STATISTICS_EXPORT { get { return GetValue(OperatorLimit.LIMIT_REPORTCOMBSET_STATISTICS_EXPORT); } }

        /// <summary>
        /// 组合报价统计明细查询
        /// </summary>
        public static bool LIMIT_REPORTCOMBSET_STATISTICSDETAILS_QUERY { get { return GetValue(OperatorLimit.LIMIT_REPORTCOMBSET_STATISTICSDETAILS_QUERY); } }

        /// <summary>
        /// 组合报价统计明细打印
        /// </summary>
        public static bool LIMIT_REPORTCOMBSET_STATISTICSDETAILS_PRINT { get { return GetValue(OperatorLimit.LIMIT_REPORTCOMBSET_STATISTICSDETAILS_PRINT); } }

        /// <summary>
        /// 组合报价统计明细导出
        /// </summary>
        public static bool LIMIT_REPORTCOMBSET_STATISTICSDETAILS_EXPORT { get { return GetValue(OperatorLimit.LIMIT_REPORTCOMBSET_STATISTICSDETAILS_EXPORT); } }

        /// <summary>
        /// 组合报价库存查询
        /// </summary>
        public static bool LIMIT_REPORTCOMBSET_STOCK_QUERY { get { return GetValue(OperatorLimit.LIMIT_REPORTCOMBSET_STOCK_QUERY); } }

        /// <summary>
        /// 组合报价库存打印
        /// </summary>
        public static bool LIMIT_REPORTCOMBSET_STOCK_PRINT { get { return GetValue(OperatorLimit.LIMIT_REPORTCOMBSET_STOCK_PRINT); } }

        /// <summary>
        /// 组合报价库存导出
        /// </summary>
        public static bool LIMIT_REPORTCOMBSET_STOCK_EXPORT { get { return GetValue(OperatorLimit.LIMIT_REPORTCOMBSET_STOCK_EXPORT); } }

        
        /// <summary>
        /// 组合销售单作废
        /// </summary>
        public static bool LIMIT_SALE_ALLOWSTOPCOMBSETBILL { get { return GetValue(OperatorLimit.LIMIT_SALE_ALLOWSTOPCOMBSETBILL); } }

        /// <summary>
        /// 允许编辑组合销售单摘要
        /// </summary>
        public static bool LIMIT_SALE_ALLOWEDITCOMBSETSUMMARY { get { return GetValue(OperatorLimit.LIMIT_SALE_ALLOWEDITCOMBSETSUMMARY); } }

        /// <summary>
        /// 允许启用组合销售单
        /// </summary>
        public static bool LIMIT_SALE_ALLOWSTARTCOMBSET { get { return GetValue(OperatorLimit.LIMIT_SALE_ALLOWSTARTCOMBSET); } }

        /// <summary>
        /// 允许停用组合销售单
        /// </summary>
        public static bool LIMIT_SALE_ALLOWSTOPCOMBSET { get { return GetValue(OperatorLimit.LIMIT_SALE_ALLOWSTOPCOMBSET); } }

        /// <summary>
        /// 允许删除组合销售单
        /// </summary>
        public static bool LIMIT_SALE_ALLOWDELCOMBSET { get { return GetValue(OperatorLimit.LIMIT_SALE_ALLOWDELCOMBSET); } }

        /// <summary>
        /// 允许审核组合销售单
        /// </summary>
        public static bool LIMIT_SALE_ALLOWAUDITCOMBSET { get { return GetValue(OperatorLimit.LIMIT_SALE_ALLOWAUDITCOMBSET); } }

        /// <summary>
        /// 允许反审核组合销售单
        /// </summary>
        public static bool LIMIT_SALE_ALLOWREAUDITCOMBSET { get { return GetValue(OperatorLimit.LIMIT_SALE_ALLOWREAUDITCOMBSET); } }

        #endregion

        #region 销售配置

        /// <summary>
        /// 货品类目
        /// </summary>
        public static bool LIMIT_BASE_GOODSTYPE { get { return GetValue(OperatorLimit.LIMIT_BASE_GOODSTYPE); } }

        /// <summary>
        /// 货品类目-新增
        /// </summary>
        public static bool LIMIT_BASE_GOODSTYPE_ADDNEW { get { return GetValue(OperatorLimit.LIMIT_BASE_GOODSTYPE_ADDNEW); } }

        /// <summary>
        /// 货品类目-编辑
        /// </summary>
        public static bool LIMIT_BASE_GOODSTYPE_EDIT { get { return GetValue(OperatorLimit.LIMIT_BASE_GOODSTYPE_EDIT); } }

        /// <summary>
        /// 货品类目-删除
        /// </summary>
        public static bool LIMIT_BASE_GOODSTYPE_DELETE { get { return GetValue(OperatorLimit.LIMIT_BASE_GOODSTYPE_DELETE); } }

        /// <summary>
        /// 货品类目-打印
        /// </summary>
        public static bool LIMIT_BASE_GOODSTYPE_PRINT { get { return GetValue(OperatorLimit.LIMIT_BASE_GOODSTYPE_PRINT); } }

        /// <summary>
        /// 货品类目-导出
        /// </summary>
        public static bool LIMIT_BASE_GOODSTYPE_EXPORT { get { return GetValue(OperatorLimit.LIMIT_BASE_GOODSTYPE_EXPORT); } }

        /// <summary>
        /// 货品类目-导入
        /// </summary>
        public static bool LIMIT_BASE_GOODSTYPE_IMPORT { get { return GetValue(OperatorLimit.LIMIT_BASE_GOODSTYPE_IMPORT); } }

        /// <summary>
        /// 允许查询生成货品成本价列表
        /// </summary>
        public static bool LIMIT_CARRY_COST { get { return GetValue(OperatorLimit.LIMIT_CARRY_COST); } }
        #endregion

        #region 财务配置

        /// <summary>
        /// 会计期间
        /// </summary>
        public static bool LIMIT_FPERIODSET { get { return GetValue(OperatorLimit.LIMIT_FPERIODSET); } }

        /// <summary>
        /// 启用期间
        /// </summary>
        public static bool LIMIT_FPERIODSTARTSET { get { return GetValue(OperatorLimit.LIMIT_FPERIODSTARTSET); } }
        #endregion

        #region 出库类操作


        /// <summary>
        /// 拣货单-查询
        /// </summary>
        public static bool LIMIT_STOCK_PICKING_QUERY { get { return GetValue(OperatorLimit.LIMIT_STOCK_PICKING_QUERY); } }

        /// <summary>
        /// 拣货单-变更单据类型
        /// </summary>
        public static bool LIMIT_STOCK_PICKING_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_STOCK_PICKING_VCHTYPE); } }

        /// <summary>
        /// 拣货单-变更单据状态
        /// </summary>
        public static bool LIMIT_STOCK_PICKING_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_STOCK_PICKING_VCHPASS); } }

        /// <summary>
        /// 拣货单-提取单据
        /// </summary>
        public static bool LIMIT_STOCK_PICKING_LOAD { get { return GetValue(OperatorLimit.LIMIT_STOCK_PICKING_LOAD); } }

        /// <summary>
        /// 拣货单-打印单据
        /// </summary>
        public static bool LIMIT_STOCK_PICKING_PRINT { get { return GetValue(OperatorLimit.LIMIT_STOCK_PICKING_PRINT); } }

        /// <summary>
        /// 拣货单-导出单据
        /// </summary>
        public static bool LIMIT_STOCK_PICKING_EXPORT { get { return GetValue(OperatorLimit.LIMIT_STOCK_PICKING_EXPORT); } }

        /// <summary>
        /// 拣货单-修改单据
        /// </summary>
        public static bool LIMIT_STOCK_PICKING_EDIT { get { return GetValue(OperatorLimit.LIMIT_STOCK_PICKING_EDIT); } }

        /// <summary>
        /// 拣货单-删除单据
        /// </summary>
        public static bool LLIMIT_STOCK_PICKING_DEL { get { return GetValue(OperatorLimit.LIMIT_STOCK_PICKING_DEL); } }
        #endregion


        #region 入库类操作

        /// <summary>
        /// 上架单-查询
        /// </summary>
        public static bool LIMIT_STOCK_UPSHELVES_QUERY { get { return GetValue(OperatorLimit.LIMIT_STOCK_UPSHELVES_QUERY); } }

        /// <summary>
        /// 上架单-变更单据类型
        /// </summary>
        public static bool LIMIT_STOCK_UPSHELVES_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_STOCK_UPSHELVES_VCHTYPE); } }

        /// <summary>
        /// 上架单-变更单据状态
        /// </summary>
        public static bool LIMIT_STOCK_UPSHELVES_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_STOCK_UPSHELVES_VCHPASS); } }

        /// <summary>
        /// 上架单-提取单据
        /// </summary>
        public static bool LIMIT_STOCK_UPSHELVES_LOAD { get { return GetValue(OperatorLimit.LIMIT_STOCK_UPSHELVES_LOAD); } }

        /// <summary>
        /// 上架单-打印单据
        /// </summary>
        public static bool LIMIT_STOCK_UPSHELVES_PRINT { get { return GetValue(OperatorLimit.LIMIT_STOCK_UPSHELVES_PRINT); } }

        /// <summary>
        /// 上架单-导出单据
        /// </summary>
        public static bool LIMIT_STOCK_UPSHELVES_EXPORT { get { return GetValue(OperatorLimit.LIMIT_STOCK_UPSHELVES_EXPORT); } }

        /// <summary>
        /// 上架单-修改单据
        /// </summary>
        public static bool LIMIT_STOCK_UPSHELVES_EDIT { get { return GetValue(OperatorLimit.LIMIT_STOCK_UPSHELVES_EDIT); } }

        /// <summary>
        /// 上架单-删除单据
        /// </summary>
        public static bool LLIMIT_STOCK_UPSHELVES_DEL { get { return GetValue(OperatorLimit.LIMIT_STOCK_UPSHELVES_DEL); } }

        #endregion

        #region 草稿类操作

        /// <summary>
        /// 上架草稿单-查询
        /// </summary>
        public static bool LIMIT_STOCK_UPSHELVESDRAFT_QUERY { get { return GetValue(OperatorLimit.LIMIT_STOCK_UPSHELVESDRAFT_QUERY); } }

        /// <summary>
        /// 拣货单-查询
        /// </summary>
        public static bool LIMIT_STOCK_PICKINGDRAFT_QUERY { get { return GetValue(OperatorLimit.LIMIT_STOCK_PICKINGDRAFT_QUERY); } }

        /// <summary>
        /// 配货单-查询
        /// </summary>
        public static bool LIMIT_STOCK_DISTRIBUTIONDRAFT_QUERY { get { return GetValue(OperatorLimit.LIMIT_STOCK_DISTRIBUTIONDRAFT_QUERY); } }

        /// <summary>
        /// 允许删除上架草稿单
        /// </summary>
        public static bool LIMIT_ALLOWDEL_UPSHELVESDRAFT { get { return GetValue(OperatorLimit.LIMIT_ALLOWDEL_UPSHELVESDRAFT); } }

        /// <summary>
        /// 允许删除拣货单草稿单
        /// </summary>
        public static bool LIMIT_ALLOWDEL_PICKINGDRAFT { get { return GetValue(OperatorLimit.LIMIT_ALLOWDEL_PICKINGDRAFT); } }

        /// <summary>
        /// 允许删除配货单草稿单
        /// </summary>
        public static bool LIMIT_ALLOWDEL_DISTRIBUTIONDRAFT { get { return GetValue(OperatorLimit.LIMIT_ALLOWDEL_DISTRIBUTIONDRAFT); } }

        #endregion

        #region  库内类
        /// <summary>
        /// 配货单-查询
        /// </summary>
        public static bool LIMIT_STOCK_DISTRIBUTION_QUERY { get { return GetValue(OperatorLimit.LIMIT_STOCK_DISTRIBUTION_QUERY); } }

        /// <summary>
        /// 配货单-变更单据类型
        /// </summary>
        public static bool LIMIT_STOCK_DISTRIBUTION_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_STOCK_DISTRIBUTION_VCHTYPE); } }

        /// <summary>
        /// 配货单-变更单据状态
        /// </summary>
        public static bool LIMIT_STOCK_DISTRIBUTION_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_STOCK_DISTRIBUTION_VCHPASS); } }

        /// <summary>
        /// 配货单-提取单据
        /// </summary>
        public static bool LIMIT_STOCK_DISTRIBUTION_LOAD { get { return GetValue(OperatorLimit.LIMIT_STOCK_DISTRIBUTION_LOAD); } }

        /// <summary>
        /// 配货单-打印单据
        /// </summary>
        public static bool LIMIT_STOCK_DISTRIBUTION_PRINT { get { return GetValue(OperatorLimit.LIMIT_STOCK_DISTRIBUTION_PRINT); } }

        /// <summary>
        /// 配货单-导出单据
        /// </summary>
        public static bool LIMIT_STOCK_DISTRIBUTION_EXPORT { get { return GetValue(OperatorLimit.LIMIT_STOCK_DISTRIBUTION_EXPORT); } }

        /// <summary>
        /// 配货单-修改单据
        /// </summary>
        public static bool LIMIT_STOCK_DISTRIBUTION_EDIT { get { return GetValue(OperatorLimit.LIMIT_STOCK_DISTRIBUTION_EDIT); } }

        /// <summary>
        /// 配货单-删除单据
        /// </summary>
        public static bool LIMIT_STOCK_DISTRIBUTION_DEL { get { return GetValue(OperatorLimit.LIMIT_STOCK_DISTRIBUTION_DEL); } }

        /// <summary>
        /// 库存盘点
        /// </summary>
        public static bool LIMIT_INI_ENTITYGOODS { get { return GetValue(OperatorLimit.LIMIT_INI_ENTITYGOODS); } }

        /// <summary>
        /// 库存盘点-打印
        /// </summary>
        public static bool LIMIT_INI_ENTITYGOODS_PRINT { get { return GetValue(OperatorLimit.LIMIT_INI_ENTITYGOODS_PRINT); } }

        /// <summary>
        /// 库存盘点-纪录统计表
        /// </summary>
        public static bool LIMIT_INI_ENTITYGOODS_REPORT { get { return GetValue(OperatorLimit.LIMIT_INI_ENTITYGOODS_REPORT); } }

        /// <summary>
        /// 库存盘点-盘入盘出三联单
        /// </summary>
        public static bool LIMIT_INI_ENTITYGOODS_REPORTIN { get { return GetValue(OperatorLimit.LIMIT_INI_ENTITYGOODS_REPORTIN); } }

        #endregion

        #region 仓单类操作

        /// <summary>
        /// 入库-查询
        /// </summary>
        public static bool LIMIT_STORAGE_STOCKINBILL_QUERY { get { return GetValue(OperatorLimit.LIMIT_STORAGE_STOCKINBILL_QUERY); } }

        /// <summary>
        /// 入库-变更单据类型
        /// </summary>
        public static bool LIMIT_STORAGE_STOCKINBILL_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_STORAGE_STOCKINBILL_VCHTYPE); } }

        /// <summary>
        /// 入库-变更单据状态
        /// </summary>
        public static bool LIMIT_STORAGE_STOCKINBILL_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_STORAGE_STOCKINBILL_VCHPASS); } }

        /// <summary>
        /// 入库-提取单据
        /// </summary>
        public static bool LIMIT_STORAGE_STOCKINBILL_LOAD { get { return GetValue(OperatorLimit.LIMIT_STORAGE_STOCKINBILL_LOAD); } }

        /// <summary>
        /// 入库-打印单据
        /// </summary>
        public static bool LIMIT_STORAGE_STOCKINBILL_PRINT { get { return GetValue(OperatorLimit.LIMIT_STORAGE_STOCKINBILL_PRINT); } }

        /// <summary>
        /// 入库-导出单据
        /// </summary>
        public static bool LIMIT_STORAGE_STOCKINBILL_EXPORT { get { return GetValue(OperatorLimit.LIMIT_STORAGE_STOCKINBILL_EXPORT); } }

        /// <summary>
        /// 入库-修改单据
        /// </summary>
        public static bool LIMIT_STORAGE_STOCKINBILL_EDIT { get { return GetValue(OperatorLimit.LIMIT_STORAGE_STOCKINBILL_EDIT); } }

        /// <summary>
        /// 入库-删除单据
        /// </summary>
        public static bool LLIMIT_STORAGE_STOCKINBILL_DEL { get { return GetValue(OperatorLimit.LIMIT_STORAGE_STOCKINBILL_DEL); } }

        /// <summary>
        /// 出库-查询
        /// </summary>
        public static bool LIMIT_STORAGE_STOCKOUTBILL_QUERY { get { return GetValue(OperatorLimit.LIMIT_STORAGE_STOCKOUTBILL_QUERY); } }

        /// <summary>
        /// 出库-变更单据类型
        /// </summary>
        public static bool LIMIT_STORAGE_STOCKOUTBILL_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_STORAGE_STOCKOUTBILL_VCHTYPE); } }

        /// <summary>
        /// 出库-变更单据状态
        /// </summary>
        public static bool LIMIT_STORAGE_STOCKOUTBILL_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_STORAGE_STOCKOUTBILL_VCHPASS); } }

        /// <summary>
        /// 出库-提取单据
        /// </summary>
        public static bool LIMIT_STORAGE_STOCKOUTBILL_LOAD { get { return GetValue(OperatorLimit.LIMIT_STORAGE_STOCKOUTBILL_LOAD); } }

        /// <summary>
        /// 出库-打印单据
        /// </summary>
        public static bool LIMIT_STORAGE_STOCKOUTBILL_PRINT { get { return GetValue(OperatorLimit.LIMIT_STORAGE_STOCKOUTBILL_PRINT); } }

        /// <summary>
        /// 出库-导出单据
        /// </summary>
        public static bool LIMIT_STORAGE_STOCKOUTBILL_EXPORT { get { return GetValue(OperatorLimit.LIMIT_STORAGE_STOCKOUTBILL_EXPORT); } }

        /// <summary>
        /// 出库-修改单据
        /// </summary>
        public static bool LIMIT_STORAGE_STOCKOUTBILL_EDIT { get { return GetValue(OperatorLimit.LIMIT_STORAGE_STOCKOUTBILL_EDIT); } }

        /// <summary>
        /// 出库-删除单据
        /// </summary>
        public static bool LLIMIT_STORAGE_STOCKOUTBILL_DEL { get { return GetValue(OperatorLimit.LIMIT_STORAGE_STOCKOUTBILL_DEL); } }

        /// <summary>
        /// 调拨-查询
        /// </summary>
        public static bool LIMIT_STORAGE_ALLOTBILL_QUERY { get { return GetValue(OperatorLimit.LIMIT_STORAGE_ALLOTBILL_QUERY); } }

        /// <summary>
        /// 调拨-变更单据类型
        /// </summary>
        public static bool LIMIT_STORAGE_ALLOTBILL_VCHTYPE { get { return GetValue(OperatorLimit.LIMIT_STORAGE_ALLOTBILL_VCHTYPE); } }

        /// <summary>
        /// 调拨-变更单据状态
        /// </summary>
        public static bool LIMIT_STORAGE_ALLOTBILL_VCHPASS { get { return GetValue(OperatorLimit.LIMIT_STORAGE_ALLOTBILL_VCHPASS); } }

        /// <summary>
        /// 调拨-提取单据
        /// </summary>
        public static bool LIMIT_STORAGE_ALLOTBILL_LOAD { get { return GetValue(OperatorLimit.LIMIT_STORAGE_ALLOTBILL_LOAD); } }

        /// <summary>
        /// 调拨-打印单据
        /// </summary>
        public static bool LIMIT_STORAGE_ALLOTBILL_PRINT { get { return GetValue(OperatorLimit.LIMIT_STORAGE_ALLOTBILL_PRINT); } }

        /// <summary>
        /// 调拨-导出单据
        /// </summary>
        public static bool LIMIT_STORAGE_ALLOTBILL_EXPORT { get { return GetValue(OperatorLimit.LIMIT_STORAGE_ALLOTBILL_EXPORT); } }

        /// <summary>
        /// 调拨-修改单据
        /// </summary>
        public static bool LIMIT_STORAGE_ALLOTBILL_EDIT { get { return GetValue(OperatorLimit.LIMIT_STORAGE_ALLOTBILL_EDIT); } }

        /// <summary>
        /// 调拨-删除单据
        /// </summary>
        public static bool LLIMIT_STORAGE_ALLOTBILL_DEL { get { return GetValue(OperatorLimit.LIMIT_STORAGE_ALLOTBILL_DEL); } }

        #endregion

        #region 调度中心权限

        /// <summary>
        /// 调度中心
        /// </summary>
        public static bool LIMIT_STORAGE_DRAFTCENTER { get { return GetValue(OperatorLimit.LIMIT_STORAGE_DRAFTCENTER); } }

        /// <summary>
        /// 调度中心-打印
        /// </summary>
        public static bool LIMIT_STORAGE_DRAFTCENTER_PRINT { get { return GetValue(OperatorLimit.LIMIT_STORAGE_DRAFTCENTER_PRINT); } }

        /// <summary>
        /// 调度中心-导出
        /// </summary>
        public static bool LIMIT_STORAGE_DRAFTCENTER_EXPORT { get { return GetValue(OperatorLimit.LIMIT_STORAGE_DRAFTCENTER_EXPORT); } }

        #endregion

        #region 单据进度

        /// <summary>
        /// 单据进度
        /// </summary>
        public static bool LIMIT_STORAGE_PROGRESS { get { return GetValue(OperatorLimit.LIMIT_STORAGE_PROGRESS); } }

        /// <summary>
        /// 单据进度-打印
        /// </summary>
        public static bool LIMIT_STORAGE_PROGRESS_PRINT { get { return GetValue(OperatorLimit.LIMIT_STORAGE_PROGRESS_PRINT); } }

        /// <summary>
        /// 单据进度-导出
        /// </summary>
        public static bool LIMIT_STORAGE_PROGRESS_EXPORT { get { return GetValue(OperatorLimit.LIMIT_STORAGE_PROGRESS_EXPORT); } }

        #endregion

        #region 库存余额

        /// <summary>
        /// 库存余额
        /// </summary>
        public static bool LIMIT_STORAGE_BALANCE { get { return GetValue(OperatorLimit.LIMIT_STORAGE_BALANCE); } }

        /// <summary>
        /// 库存余额-打印
        /// </summary>
        public static bool LIMIT_STORAGE_BALANCE_PRINT { get { return GetValue(OperatorLimit.LIMIT_STORAGE_BALANCE_PRINT); } }

        /// <summary>
        /// 库存余额-导出
        /// </summary>
        public static bool LIMIT_STORAGE_BALANCE_EXPORT { get { return GetValue(OperatorLimit.LIMIT_STORAGE_BALANCE_EXPORT); } }

        #endregion

        #region 库存分布

        /// <summary>
        /// 库存分布
        /// </summary>
        public static bool LIMIT_STORAGE_DISTRIBUTE { get { return GetValue(OperatorLimit.LIMIT_STORAGE_DISTRIBUTE); } }

        /// <summary>
        /// 库存分布-打印
        /// </summary>
        public static bool LIMIT_STORAGE_DISTRIBUTE_PRINT { get { return GetValue(OperatorLimit.LIMIT_STORAGE_DISTRIBUTE_PRINT); } }

        /// <summary>
        /// 库存分布-导出
        /// </summary>
        public static bool LIMIT_STORAGE_DISTRIBUTE_EXPORT { get { return GetValue(OperatorLimit.LIMIT_STORAGE_DISTRIBUTE_EXPORT); } }
        #endregion

        #region 库位分布

        /// <summary>
        /// 库位分布
        /// </summary>
        public static bool LIMIT_STORAGE_SPACEDISTRIBUTION { get { return GetValue(OperatorLimit.LIMIT_STORAGE_SPACEDISTRIBUTION); } }

        /// <summary>
        /// 库位分布-打印
        /// </summary>
        public static bool LIMIT_STORAGE_SPACEDISTRIBUTION_PRINT { get { return GetValue(OperatorLimit.LIMIT_STORAGE_SPACEDISTRIBUTION_PRINT); } }

        /// <summary>
        /// 库位分布-导出
        /// </summary>
        public static bool LIMIT_STORAGE_SPACEDISTRIBUTION_EXPORT { get { return GetValue(OperatorLimit.LIMIT_STORAGE_SPACEDISTRIBUTION_EXPORT); } }

        #endregion

        #region 实物盘点
        /// <summary>
        /// 实物盘点
        /// </summary>
        public static bool LIMIT_STORAGE_ENTITYDIFFERENCE { get { return GetValue(OperatorLimit.LIMIT_STORAGE_ENTITYDIFFERENCE); } }

        /// <summary>
        /// 实物盘点-打印
        /// </summary>
        public static bool LIMIT_STORAGE_ENTITYDIFFERENCE_PRINT { get { return GetValue(OperatorLimit.LIMIT_STORAGE_ENTITYDIFFERENCE_PRINT); } }

        /// <summary>
        /// 实物盘点-导出
        /// </summary>
        public static bool LIMIT_STORAGE_ENTITYDIFFERENCE_EXPORT { get { return GetValue(OperatorLimit.LIMIT_STORAGE_ENTITYDIFFERENCE_EXPORT); } }

        #endregion

        #region 序列码处理

        /// <summary>
        /// 序列码处理
        /// </summary>
        public static bool LIMIT_STORAGE_SERIESNUMBERDISPOSE { get { return GetValue(OperatorLimit.LIMIT_STORAGE_SERIESNUMBERDISPOSE); } }

        /// <summary>
        /// 序列码处理-打印
        /// </summary>
        public static bool LIMIT_STORAGE_SERIESNUMBERDISPOSE_PRINT { get { return GetValue(OperatorLimit.LIMIT_STORAGE_SERIESNUMBERDISPOSE_PRINT); } }

        /// <summary>
        /// 序列码处理-导出
        /// </summary>
        public static bool LIMIT_STORAGE_SERIESNUMBERDISPOSE_EXPORT { get { return GetValue(OperatorLimit.LIMIT_STORAGE_SERIESNUMBERDISPOSE_EXPORT); } }

        #endregion

        #region 序列码追溯

        /// <summary>
        /// 序列码追溯
        /// </summary>
        public static bool LIMIT_STORAGE_SERIESNUMBERTRACE { get { return GetValue(OperatorLimit.LIMIT_STORAGE_SERIESNUMBERTRACE); } }

        /// <summary>
        /// 序列码追溯-打印
        /// </summary>
        public static bool LIMIT_STORAGE_SERIESNUMBERTRACE_PRINT { get { return GetValue(OperatorLimit.LIMIT_STORAGE_SERIESNUMBERTRACE_PRINT); } }

        /// <summary>
        /// 序列码追溯-导出
        /// </summary>
        public static bool LIMIT_STORAGE_SERIESNUMBERTRACE_EXPORT { get { return GetValue(OperatorLimit.LIMIT_STORAGE_SERIESNUMBERTRACE_EXPORT); } }

        #endregion

        #region 台帐查询
        /// <summary>
        /// 台帐查询
        /// </summary>
        public static bool LIMIT_STORAGE_LISOFTBOOKS { get { return GetValue(OperatorLimit.LIMIT_STORAGE_LISOFTBOOKS); } }

        /// <summary>
        /// 台帐查询-打印
        /// </summary>
        public static bool LIMIT_STORAGE_LISOFTBOOKS_PRINT { get { return GetValue(OperatorLimit.LIMIT_STORAGE_LISOFTBOOKS_PRINT); } }

        /// <summary>
        /// 台帐查询-导出
        /// </summary>
        public static bool LIMIT_STORAGE_LISOFTBOOKS_EXPORT { get { return GetValue(OperatorLimit.LIMIT_STORAGE_LISOFTBOOKS_EXPORT); } }

        #endregion

        #region 对账明细

        /// <summary>
        /// 对账明细
        /// </summary>
        public static bool LIMIT_STORAGE_RECONCILIATIONDETAILS { get { return GetValue(OperatorLimit.LIMIT_STORAGE_RECONCILIATIONDETAILS); } }

        /// <summary>
        /// 对账明细-打印
        /// </summary>
        public static bool LIMIT_STORAGE_RECONCILIATIONDETAILS_PRINT { get { return GetValue(OperatorLimit.LIMIT_STORAGE_RECONCILIATIONDETAILS_PRINT); } }

        /// <summary>
        /// 对账明细-导出
        /// </summary>
        public static bool LIMIT_STORAGE_RECONCILIATIONDETAILS_EXPORT { get { return GetValue(OperatorLimit.LIMIT_STORAGE_RECONCILIATIONDETAILS_EXPORT); } }

        #endregion

        #region 拣货KPI

        /// <summary>
        /// 拣货KPI
        /// </summary>
        public static bool LIMIT_STORAGE_KPIPICKING_QUERY { get { return GetValue(OperatorLimit.LIMIT_STORAGE_KPIPICKING_QUERY); } }

        /// <summary>
        /// 拣货KPI-打印
        /// </summary>
        public static bool LIMIT_STORAGE_KPIPICKING_PRINT { get { return GetValue(OperatorLimit.LIMIT_STORAGE_KPIPICKING_PRINT); } }

        /// <summary>
        /// 拣货KPI-导出
        /// </summary>
        public static bool LIMIT_STORAGE_KPIPICKING_EXPORT { get { return GetValue(OperatorLimit.LIMIT_STORAGE_KPIPICKING_EXPORT); } }

        #endregion

        #region 上架KPI

        /// <summary>
        /// 上架KPI
        /// </summary>
        public static bool LIMIT_STORAGE_KPIUPSHELVES_QUERY { get { return GetValue(OperatorLimit.LIMIT_STORAGE_KPIUPSHELVES_QUERY); } }

        /// <summary>
        /// 上架KPI-打印
        /// </summary>
        public static bool LIMIT_STORAGE_KPIUPSHELVES_PRINT { get { return GetValue(OperatorLimit.LIMIT_STORAGE_KPIUPSHELVES_PRINT); } }

        /// <summary>
        /// 上架KPI-导出
        /// </summary>
        public static bool LIMIT_STORAGE_KPIUPSHELVES_EXPORT { get { return GetValue(OperatorLimit.LIMIT_STORAGE_KPIUPSHELVES_EXPORT); } }

        #endregion

        #region 短信管理
        /// <summary>
        /// 短信管理
        /// </summary>
        public static bool LIMIT_SMS_MANAGER { get { return GetValue(OperatorLimit.LIMIT_SMS_MANAGER); } }

        /// <summary>
        /// 短信配置
        /// </summary>
        public static bool LIMIT_SMSCONFIG { get { return GetValue(OperatorLimit.LIMIT_SMSCONFIG); } }

        /// <summary>
        /// 短信模板
        /// </summary>
        public static bool LIMIT_SMSTEMPLATE { get { return GetValue(OperatorLimit.LIMIT_SMSTEMPLATE); } }

        /// <summary>
        /// 设置短信自动发送
        /// </summary>
        public static bool LIMIT_SMSAUTOSEND { get { return GetValue(OperatorLimit.LIMIT_SMSAUTOSEND); } }

        /// <summary>
        /// 发送短信
        /// </summary>
        public static bool LIMIT_SMSSENDREPORT { get { return GetValue(OperatorLimit.LIMIT_SMSSENDREPORT); } }

        #endregion

        #region 发出商品总帐

        /// <summary>
        /// 发出商品总帐
        /// </summary>
        public static bool LIMIT_AC_THREEFINANCIALSUMMARY_QUERY { get { return GetValue(OperatorLimit.LIMIT_AC_THREEFINANCIALSUMMARY_QUERY); } }

        /// <summary>
        /// 发出商品总帐-打印
        /// </summary>
        public static bool LIMIT_AC_THREEFINANCIALSUMMARY_PRINT { get { return GetValue(OperatorLimit.LIMIT_AC_THREEFINANCIALSUMMARY_PRINT); } }

        /// <summary>
        /// 发出商品总帐-导出
        /// </summary>
        public static bool LIMIT_AC_THREEFINANCIALSUMMARY_EXPORT { get { return GetValue(OperatorLimit.LIMIT_AC_THREEFINANCIALSUMMARY_EXPORT); } }

        /// <summary>
        /// 发出商品总帐-修改数据
        /// </summary>
        public static bool LIMIT_AC_THREEFINANCIALSUMMARY_EDIT { get { return GetValue(OperatorLimit.LIMIT_AC_THREEFINANCIALSUMMARY_EDIT); } }

        #endregion

        #region 员工周次KPI统计

        /// <summary>
        /// 员工周次KPI统计
        /// </summary>
        public static bool LIMIT_STOCK_EMPLOYEE_ZC_KPI { get { return GetValue(OperatorLimit.LIMIT_STOCK_EMPLOYEE_ZC_KPI); } }

        /// <summary>
        /// 员工周次KPI统计-打印
        /// </summary>
        public static bool LIMIT_STOCK_EMPLOYEE_ZC_KPI_PRINT { get { return GetValue(OperatorLimit.LIMIT_STOCK_EMPLOYEE_ZC_KPI_PRINT); } }

        /// <summary>
        /// 员工周次KPI统计-导出
        /// </summary>
        public static bool LIMIT_STOCK_EMPLOYEE_ZC_KPI_EXPORT { get { return GetValue(OperatorLimit.LIMIT_STOCK_EMPLOYEE_ZC_KPI_EXPORT); } }

        #endregion

        #region 出库KPI统计

        /// <summary>
        /// 出库KPI统计
        /// </summary>
        public static bool LIMIT_STOCK_CK_BILL { get { return GetValue(OperatorLimit.LIMIT_STOCK_CK_BILL); } }

        /// <summary>
        /// 出库KPI统计-打印
        /// </summary>
        public static bool LIMIT_STOCK_CK_BILL_PRINT { get { return GetValue(OperatorLimit.LIMIT_STOCK_CK_BILL_PRINT); } }

        /// <summary>
        /// 出库KPI统计-导出
        /// </summary>
        public static bool LIMIT_STOCK_CK_BILL_EXPORT { get { return GetValue(OperatorLimit.LIMIT_STOCK_CK_BILL_EXPORT); } }

        #endregion

        #region 批量修改
        /// <summary>
        /// 批量修改-客户档案-基本信息
        /// </summary>
        public static bool LIMIT_BATCH_MODIFY_BTYPE_KH_INFO { get { return GetValue(OperatorLimit.LIMIT_BATCH_MODIFY_BTYPE_KH_INFO); } }

        /// <summary>
        /// 批量修改-产品档案-基本信息
        /// </summary>
        public static bool LIMIT_BATCH_MODIFY_PTYPE_INFO { get { return GetValue(OperatorLimit.LIMIT_BATCH_MODIFY_PTYPE_INFO); } }

        #endregion

    }
}
