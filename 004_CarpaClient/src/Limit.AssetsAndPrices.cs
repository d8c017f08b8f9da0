using Galbenia.Windows.Common;
using CarpaServer.Common.Proxy;

namespace CarpaClient
{
    public partial class Limit : IClientCacheConsumer
    {
        /// <summary>
        /// 进口事业部  初始标准联等级对应关系
        /// </summary>
        public static bool LIMIT_INI_INNERAR
        {
            // Each getter returns GetValue for the OperatorLimit key with the same name. Nothing
            // is stored in the property, so every read returns whatever GetValue gives at that
            // moment.
            get { return GetValue(OperatorLimit.LIMIT_INI_INNERAR); }
        }

        /// <summary>
        /// 进口事业部 初始标准联等级对应关系 打印
        /// </summary>
        public static bool LIMIT_INI_INNERAR_PRINT
        {
            // Print and export for this relation each read their own key. Neither falls back to
            // the base flag.
            get { return GetValue(OperatorLimit.LIMIT_INI_INNERAR_PRINT); }
        }

        /// <summary>
        /// 进口事业部 初始标准联等级对应关系 导出
        /// </summary>
        public static bool LIMIT_INI_INNERAR_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_INI_INNERAR_EXPORT); }
        }

        /// <summary>
        /// 检查AC帐号是否存在
        /// </summary>
        public static bool LIMIT_CHECK_ACACCOUNT
        {
            // This checks whether an account exists, yet it is exposed through the same GetValue
            // path as the operator permission flags.
            get { return GetValue(OperatorLimit.LIMIT_CHECK_ACACCOUNT); }
        }

        /// <summary>
        /// 毛利率管理 工商贸易事业部 销售地区结构
        /// </summary>
        public static bool LIMIT_AREATYPE_SALE_DIST
        {
            get { return GetValue(OperatorLimit.LIMIT_AREATYPE_SALE_DIST); }
        }
        /// <summary>
        /// 毛利率管理 工商贸易事业部 销售地区结构 打印
        /// </summary>
        public static bool LIMIT_AREATYPE_SALE_DIST_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_AREATYPE_SALE_DIST_PRINT); }
        }

        /// <summary>
        /// 毛利率管理 工商贸易事业部 销售地区结构 导出
        /// </summary>
        public static bool LIMIT_AREATYPE_SALE_DIST_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_AREATYPE_SALE_DIST_EXPORT); }
        }
        /// <summary>
        /// 固定资产 类别
        /// </summary>
        public static bool LIMIT_FIXED_TYPE
        {
            // Opening the fixed asset category screen. Its add, modify, delete, stop, print and
            // export flags below each read their own key; none is combined with this one here.
            get { return GetValue(OperatorLimit.LIMIT_FIXED_TYPE); }
        }

        /// <summary>
        /// 固定资产 类别  新增
        /// </summary>
        public static bool LIMIT_FIXED_TYPE_ADD
        {
            // Add is checked by itself. A caller that also requires the screen flag must read
            // LIMIT_FIXED_TYPE too.
            get { return GetValue(OperatorLimit.LIMIT_FIXED_TYPE_ADD); }
        }

        /// <summary>
        /// 固定资产 类别  修改
        /// </summary>
        public static bool LIMIT_FIXED_TYPE_MODIFY
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_TYPE_MODIFY); }
        }

        /// <summary>
        /// 固定资产 类别  删除
        /// </summary>
        public static bool LIMIT_FIXED_TYPE_DEL
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_TYPE_DEL); }
        }

        /// <summary>
        /// 固定资产 类别  停用
        /// </summary>
        public static bool LIMIT_FIXED_TYPE_STOP
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_TYPE_STOP); }
        }

        /// <summary>
        /// 固定资产 类别   打印      
        /// </summary>
        public static bool LIMIT_FIXED_TYPE_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_TYPE_PRINT); }
        }
        /// <summary>
        /// 固定资产 类别   导出
        /// </summary>
        public static bool LIMIT_FIXED_TYPE_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_TYPE_EXPORT); }
        }
        /// <summary>
        /// 固定资产 位置
        /// </summary>
        public static bool LIMIT_FIXED_LACATION
        {
            // The property name must match the OperatorLimit member exactly, including its
            // spelling. The same holds for the _ADD through _EXPORT keys that follow.
            get { return GetValue(OperatorLimit.LIMIT_FIXED_LACATION); }
        }
        /// <summary>
        /// 固定资产 位置   新增
        /// </summary>
        public static bool LIMIT_FIXED_LACATION_ADD
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_LACATION_ADD); }
        }
        /// <summary>
        /// 固定资产 位置   修改
        /// </summary>
        public static bool LIMIT_FIXED_LACATION_MODIFY
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_LACATION_MODIFY); }
        }
        /// <summary>
        /// 固定资产 位置   删除
        /// </summary>
        public static bool LIMIT_FIXED_LACATION_DEL
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_LACATION_DEL); }
        }
        /// <summary>
        /// 固定资产 位置   停用
        /// </summary>
        public static bool LIMIT_FIXED_LACATION_STOP
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_LACATION_STOP); }
        }
        /// <summary>
        /// 固定资产 位置 打印    
        /// </summary>
        public static bool LIMIT_FIXED_LACATION_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_LACATION_PRINT); }
        }
        /// <summary>
        /// 固定资产 位置   导出 
        /// </summary>
        public static bool LIMIT_FIXED_LACATION_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_LACATION_EXPORT); }
        }
        /// <summary>
        /// 固定资产  使用状态
        /// </summary>
        public static bool LIMIT_FIXED_USED
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_USED); }
        }
        /// <summary>
        /// 固定资产  使用状态   新增
        /// </summary>
        public static bool LIMIT_FIXED_USED_ADD
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_USED_ADD); }
        }
        /// <summary>
        /// 固定资产  使用状态  修改
        /// </summary>
        public static bool LIMIT_FIXED_USED_MODIFY
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_USED_MODIFY); }
        }
        /// <summary>
        /// 固定资产  使用状态  删除
        /// </summary>
        public static bool LIMIT_FIXED_USED_DEL
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_USED_DEL); }
        }
        /// <summary>
        /// 固定资产  使用状态  停用
        /// </summary>
        public static bool LIMIT_FIXED_USED_STOP
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_USED_STOP); }
        }
        /// <summary>
        /// 固定资产  使用状态打印   
        /// </summary>
        public static bool LIMIT_FIXED_USED_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_USED_PRINT); }
        }
        /// <summary>
        /// 固定资产  使用状态  导出 
        /// </summary>
        public static bool LIMIT_FIXED_USED_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_USED_EXPORT); }
        }
        /// <summary>
        /// 固定资产  业务类型 
        /// </summary>
        public static bool LIMIT_FIXED_BUSINESSTYPE
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_BUSINESSTYPE); }
        }
        /// <summary>
        /// 固定资产  业务类型  新增
        /// </summary>
        public static bool LIMIT_FIXED_BUSINESSTYPE_ADD
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_BUSINESSTYPE_ADD); }
        }
        /// <summary>
        /// 固定资产  业务类型   修改
        /// </summary>
        public static bool LIMIT_FIXED_BUSINESSTYPE_MODIFY
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_BUSINESSTYPE_MODIFY); }
        }
        /// <summary>
        /// 固定资产  业务类型   删除
        /// </summary>
        public static bool LIMIT_FIXED_BUSINESSTYPE_DEL
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_BUSINESSTYPE_DEL); }
        }
        /// <summary>
        /// 固定资产  业务类型   停用
        /// </summary>
        public static bool LIMIT_FIXED_BUSINESSTYPE_STOP
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_BUSINESSTYPE_STOP); }
        }
        /// <summary>
        /// 固定资产  业务类型   打印 
        /// </summary>
        public static bool LIMIT_FIXED_BUSINESSTYPE_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_BUSINESSTYPE_PRINT); }
        }
        /// <summary>
        /// 固定资产  业务类型   导出
        /// </summary>
        public static bool LIMIT_FIXED_BUSINESSTYPE_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_BUSINESSTYPE_EXPORT); }
        }
        /// <summary>
        /// 价格管理  基础数据
        /// </summary>
        public static bool LIMIT_PRICE_BASEINFO
        {
            get { return GetValue(OperatorLimit.LIMIT_PRICE_BASEINFO); }
        }

        /// <summary>
        /// 价格管理  规则集
        /// </summary>
        public static bool LIMIT_PRICE_RULESET
        {
            get { return GetValue(OperatorLimit.LIMIT_PRICE_RULESET); }
        }

        /// <summary>
        /// 价格管理  调整
        /// </summary>
        public static bool LIMIT_PRICE_ADJUSTMENT
        {
            get { return GetValue(OperatorLimit.LIMIT_PRICE_ADJUSTMENT); }
        }
        /// <summary>
        /// 价格管理  规则优先集
        /// </summary>
        public static bool LIMIT_PRICE_RULEPRIORITYSET
        {
            get { return GetValue(OperatorLimit.LIMIT_PRICE_RULEPRIORITYSET); }
        }
        /// <summary>
        /// 价格管理  促销规则增加
        /// </summary>
        public static bool LIMIT_PRICE_PROMOTIONALRULEADD
        {
            get { return GetValue(OperatorLimit.LIMIT_PRICE_PROMOTIONALRULEADD); }
        }
        /// <summary>
        /// 价格管理  促销规则查询
        /// </summary>
        public static bool LIMIT_PRICE_PROMOTIONALRULESEARCH
        {
            // Promotion rule query key. The _PRINT and _EXPORT keys that share this prefix are
            // read separately and are not implied by it.
            get { return GetValue(OperatorLimit.LIMIT_PRICE_PROMOTIONALRULESEARCH); }
        }

        /// <summary>
        /// 价格管理 基础信息维护 查询
        /// </summary>
        public static bool LIMIT_PRICE_BASEINFO_SEARCH
        {
            get { return GetValue(OperatorLimit.LIMIT_PRICE_BASEINFO_SEARCH); }
        }
        /// <summary>
        /// 价格管理 基础信息维护 打印 
        /// </summary>
        public static bool LIMIT_PRICE_BASEINFO_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_PRICE_BASEINFO_PRINT); }
        }
        /// <summary>
        /// 价格管理 基础信息维护  导出
        /// </summary>
        public static bool LIMIT_PRICE_BASEINFO_EXPORT
        {
            // Export alone. The combined import/export action below is checked on
            // LIMIT_PRICE_BASEINFO_INEXPORT, not on this key.
            get { return GetValue(OperatorLimit.LIMIT_PRICE_BASEINFO_EXPORT); }
        }
        /// <summary>
        /// 价格管理 基础信息维护  导出导入
        /// </summary>
        public static bool LIMIT_PRICE_BASEINFO_INEXPORT
        {
            // Import/export reads a key separate from plain export. Having export does not make
            // this true.
            get { return GetValue(OperatorLimit.LIMIT_PRICE_BASEINFO_INEXPORT); }
        }
        /// <summary>
        /// 价格管理 规则集  查询
        /// </summary>
        public static bool LIMIT_PRICE_RULE_SEARCH
        {
            get { return GetValue(OperatorLimit.LIMIT_PRICE_RULE_SEARCH); }
        }
        /// <summary>
        /// 价格管理 规则集  打印
        /// </summary>
        public static bool LIMIT_PRICE_RULE_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_PRICE_RULE_PRINT); }
        }
        /// <summary>
        /// 价格管理 规则集  导出
        /// </summary>
        public static bool LIMIT_PRICE_RULE_EXPORT
        {
            // Plain export of rule sets. Import/export is read from LIMIT_PRICE_RULE_INEXPORT.
            get { return GetValue(OperatorLimit.LIMIT_PRICE_RULE_EXPORT); }
        }
        /// <summary>
        /// 价格管理 规则集 导出导入
        /// </summary>
        public static bool LIMIT_PRICE_RULE_INEXPORT
        {
            // Combined import/export for rule sets is a separate key from plain export.
            get { return GetValue(OperatorLimit.LIMIT_PRICE_RULE_INEXPORT); }
        }
        /// <summary>
        /// 价格管理 规则集 数据查询 查询
        /// </summary>
        public static bool LIMIT_PRICE_DATASEARCH_SEARCH
        {
            get { return GetValue(OperatorLimit.LIMIT_PRICE_DATASEARCH_SEARCH); }
        }

        /// <summary>
        /// 价格管理 规则集 数据查询  打印
        /// </summary>
        public static bool LIMIT_PRICE_DATASEARCH_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_PRICE_DATASEARCH_PRINT); }
        }
        /// <summary>
        /// 价格管理 规则集 数据查询  导出
        /// </summary>
        public static bool LIMIT_PRICE_DATASEARCH_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_PRICE_DATASEARCH_EXPORT); }
        }
        /// <summary>
        /// 价格管理 规则集 审核
        /// </summary>
        public static bool LIMIT_PRICE_RULE_AUDIT
        {
            // Rule set audit. Batch audit below reads LIMIT_PRICE_DATABATCAUDIT instead.
            get { return GetValue(OperatorLimit.LIMIT_PRICE_RULE_AUDIT); }
        }
        /// <summary>
        /// 价格管理 规则集 停用
        /// </summary>
        public static bool LIMIT_PRICE_RULE_STOPUSED
        {
            // Stopping a single rule set. Batch stop reads LIMIT_PRICE_DATABATCSTOPUSED.
            get { return GetValue(OperatorLimit.LIMIT_PRICE_RULE_STOPUSED); }
        }

        /// <summary>
        /// 价格管理 规则集 修改他人单据
        /// </summary>
        public static bool LIMIT_PRICE_RULE_ALLROWOTHERMODIFY
        {
            // Editing documents made by other operators reads this key. Ordinary editing is not
            // checked here.
            get { return GetValue(OperatorLimit.LIMIT_PRICE_RULE_ALLROWOTHERMODIFY); }
        }
        /// <summary>
        /// 价格管理 规则集 数据批量删除
        /// </summary>
        public static bool LIMIT_PRICE_DATABATCHDEL
        {
            // Batch delete of rule set data has no single-item counterpart in this class.
            get { return GetValue(OperatorLimit.LIMIT_PRICE_DATABATCHDEL); }
        }
        /// <summary>
        /// 价格管理 规则集 数据批量审核
        /// </summary>
        public static bool LIMIT_PRICE_DATABATCAUDIT
        {
            get { return GetValue(OperatorLimit.LIMIT_PRICE_DATABATCAUDIT); }
        }
        /// <summary>
        /// 价格管理 规则集 数据批量停用
        /// </summary>
        public static bool LIMIT_PRICE_DATABATCSTOPUSED
        {
            get { return GetValue(OperatorLimit.LIMIT_PRICE_DATABATCSTOPUSED); }
        }
        /// <summary>
        /// 价格管理 规则集 数据新增
        /// </summary>
        public static bool LIMIT_PRICE_DATANEW
        {
            get { return GetValue(OperatorLimit.LIMIT_PRICE_DATANEW); }
        }
        /// <summary>
        /// 价格管理 规则优先集 规则优先集查询
        /// </summary>
        public static bool LIMIT_PRICE_RULEPRIORITYSEARCH
        {
            get { return GetValue(OperatorLimit.LIMIT_PRICE_RULEPRIORITYSEARCH); }
        }
        /// <summary>
        /// 价格管理 规则优先集 规则优先集打印
        /// </summary>
        public static bool LIMIT_PRICE_RULEPRIORITY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_PRICE_RULEPRIORITY_PRINT); }
        }
        /// <summary>
        /// 价格管理 选择规则集
        /// </summary>
        public static bool LIMIT_PRICE_CHOICERULESET
        {
            get { return GetValue(OperatorLimit.LIMIT_PRICE_CHOICERULESET); }
        }
        /// <summary>
        /// 价格管理  基础数据维护 审核
        /// </summary>
        public static bool LIMIT_PRICE_BASEINFO_AUDIT
        {
            get { return GetValue(OperatorLimit.LIMIT_PRICE_BASEINFO_AUDIT); }
        }
        /// <summary>
        /// 价格管理  基础数据维护 停用
        /// </summary>
        public static bool LIMIT_PRICE_BASEINFO_STOPUSED
        {
            get { return GetValue(OperatorLimit.LIMIT_PRICE_BASEINFO_STOPUSED); }
        }
        /// <summary>
        /// 固定资产 卡片
        /// </summary>
        public static bool LIMIT_FIXED_CARD
        {
            // Opening asset cards. The per-action card keys below are read independently of it.
            get { return GetValue(OperatorLimit.LIMIT_FIXED_CARD); }
        }
        /// <summary>
        /// 固定资产 卡片  新增
        /// </summary>
        public static bool LIMIT_FIXED_CARD_ADD
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_CARD_ADD); }
        }
        /// <summary>
        /// 固定资产 卡片  修改
        /// </summary>
        public static bool LIMIT_FIXED_CARD_MODIFY
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_CARD_MODIFY); }
        }
        /// <summary>
        /// 固定资产 卡片  删除
        /// </summary>
        public static bool LIMIT_FIXED_CARD_DEL
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_CARD_DEL); }
        }
        /// <summary>
        /// 固定资产 卡片  停用
        /// </summary>
        public static bool LIMIT_FIXED_CARD_STOP
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_CARD_STOP); }
        }
        /// <summary>
        /// 固定资产 卡片  打印
        /// </summary>
        public static bool LIMIT_FIXED_CARD_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_CARD_PRINT); }
        }
        /// <summary>
        /// 固定资产 卡片  导出
        /// </summary>
        public static bool LIMIT_FIXED_CARD_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_CARD_EXPORT); }
        }
        /// <summary>
        /// 固定资产 新增单据
        /// </summary>
        public static bool LIMIT_FIXED_ADDBILL
        {
            // The add-document screen flag. Viewing, approving, printing and exporting it each
            // read a separate key.
            get { return GetValue(OperatorLimit.LIMIT_FIXED_ADDBILL); }
        }
        /// <summary>
        /// 固定资产 新增单据  查看
        /// </summary>
        public static bool LIMIT_FIXED_ADDBILL_SEARCHE
        {
            // Viewing add documents. The property name ends in SEARCHE, and that exact member name
            // is what is looked up.
            get { return GetValue(OperatorLimit.LIMIT_FIXED_ADDBILL_SEARCHE); }
        }
        /// <summary>
        /// 固定资产 新增单据  审核
        /// </summary>
        public static bool LIMIT_FIXED_ADDBILL_PASS
        {
            // Approval of add documents reads the PASS key. This class has no separate AUDIT key
            // for these documents.
            get { return GetValue(OperatorLimit.LIMIT_FIXED_ADDBILL_PASS); }
        }
        /// <summary>
        /// 固定资产 新增单据  打印
        /// </summary>
        public static bool LIMIT_FIXED_ADDBILL_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_ADDBILL_PRINT); }
        }
        /// <summary>
        /// 固定资产 新增单据  导出
        /// </summary>
        public static bool LIMIT_FIXED_ADDBILL_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_ADDBILL_EXPORT); }
        }
        /// <summary>
        /// 固定资产 减少单据
        /// </summary>
        public static bool LIMIT_FIXED_REDUCEBILL
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_REDUCEBILL); }
        }
        /// <summary>
        /// 固定资产 减少单据  查看
        /// </summary>
        public static bool LIMIT_FIXED_REDUCEBILL_SEARCHE
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_REDUCEBILL_SEARCHE); }
        }
        /// <summary>
        /// 固定资产 减少单据  审核
        /// </summary>
        public static bool LIMIT_FIXED_REDUCEBILL_PASS
        {
            // Approval of reduce documents, read from its own PASS key.
            get { return GetValue(OperatorLimit.LIMIT_FIXED_REDUCEBILL_PASS); }
        }
        /// <summary>
        /// 固定资产 减少单据  打印
        /// </summary>
        public static bool LIMIT_FIXED_REDUCEBILL_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_REDUCEBILL_PRINT); }
        }
        /// <summary>
        /// 固定资产 减少单据  导出
        /// </summary>
        public static bool LIMIT_FIXED_REDUCEBILL_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_REDUCEBILL_EXPORT); }
        }
        /// <summary>
        /// 固定资产 折旧单据
        /// </summary>
        public static bool LIMIT_FIXED_DEPRECIATIONBILL
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_DEPRECIATIONBILL); }
        }
        /// <summary>
        /// 固定资产 折旧单据  查看
        /// </summary>
        public static bool LIMIT_FIXED_DEPRECIATIONBILL_SEARCHE
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_DEPRECIATIONBILL_SEARCHE); }
        }
        /// <summary>
        /// 固定资产 折旧单据  审核
        /// </summary>
        public static bool LIMIT_FIXED_DEPRECIATIONBILL_PASS
        {
            // Approval of depreciation documents, read from its own PASS key.
            get { return GetValue(OperatorLimit.LIMIT_FIXED_DEPRECIATIONBILL_PASS); }
        }
        /// <summary>
        /// 固定资产 折旧单据  打印
        /// </summary>
        public static bool LIMIT_FIXED_DEPRECIATIONBILL_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_DEPRECIATIONBILL_PRINT); }
        }
        /// <summary>
        /// 固定资产 折旧单据  导出
        /// </summary>
        public static bool LIMIT_FIXED_DEPRECIATIONBILL_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_DEPRECIATIONBILL_EXPORT); }
        }
        /// <summary>
        /// 固定资产 统计查询  固定资产  查询
        /// </summary>
        public static bool LIMIT_FIXED_CARDLIST_SEARCH
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_CARDLIST_SEARCH); }
        }
        /// <summary>
        /// 固定资产 统计查询  固定资产  打印
        /// </summary>
        public static bool LIMIT_FIXED_CARDLIST_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_CARDLIST_PRINT); }
        }
        /// <summary>
        /// 固定资产 统计查询  固定资产  导出
        /// </summary>
        public static bool LIMIT_FIXED_CARDLIST_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_CARDLIST_EXPORT); }
        }
        /// <summary>
        /// 固定资产 统计查询  变动明细 查询
        /// </summary>
        public static bool LIMIT_FIXED_CHANGE_SEARCH
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_CHANGE_SEARCH); }
        }
        /// <summary>
        /// 固定资产 统计查询  变动明细 打印
        /// </summary>
        public static bool LIMIT_FIXED_CHANGE_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_CHANGE_PRINT); }
        }
        /// <summary>
        /// 固定资产 统计查询  变动明细 导出
        /// </summary>
        public static bool LIMIT_FIXED_CHANGE_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_CHANGE_EXPORT); }
        }
        /// <summary>
        /// 固定资产 统计查询  统计查询  查询
        /// </summary>
        public static bool LIMIT_FIXED_DEPRECIATIONPLAN_SEARCH
        {
            // The summary calls this "statistics query". The key read is the depreciation-plan one
            // named here, separate from the monthly plan keys further down.
            get { return GetValue(OperatorLimit.LIMIT_FIXED_DEPRECIATIONPLAN_SEARCH); }
        }
        /// <summary>
        /// 固定资产 统计查询  统计查询 打印
        /// </summary>
        public static bool LIMIT_FIXED_DEPRECIATIONPLAN_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_DEPRECIATIONPLAN_PRINT); }
        }
        /// <summary>
        /// 固定资产 统计查询  统计查询 导出
        /// </summary>
        public static bool LIMIT_FIXED_DEPRECIATIONPLAN_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_DEPRECIATIONPLAN_EXPORT); }
        }
        /// <summary>
        /// 固定资产 统计查询  历史明细 查询
        /// </summary>
        public static bool LIMIT_FIXED_HISTORY_SEARCH
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_HISTORY_SEARCH); }
        }
        /// <summary>
        /// 固定资产 统计查询  历史明细 打印
        /// </summary>
        public static bool LIMIT_FIXED_HISTORY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_HISTORY_PRINT); }
        }
        /// <summary>
        /// 固定资产 统计查询  历史明细 导出
        /// </summary>
        public static bool LIMIT_FIXED_HISTORY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_HISTORY_EXPORT); }
        }

        /// <summary>
        /// [办公用品及设备] 价格管理 规则集 规则集查询(biztype=81)
        /// </summary>
        public static bool LIMIT_PRICE_RULELIST
        {
            // Rule set query for the business type stated in the summary. It is a separate key
            // from the general LIMIT_PRICE_RULE_SEARCH.
            get { return GetValue(OperatorLimit.LIMIT_PRICE_RULELIST); }
        }

        /// <summary>
        /// [办公用品及设备] 价格管理 规则集 规则集打印(biztype=81)
        /// </summary>
        public static bool LIMIT_PRICE_RULELIST_PRINT
        {
            // Print for the same rule set list. It is independent of LIMIT_PRICE_RULE_PRINT.
            get { return GetValue(OperatorLimit.LIMIT_PRICE_RULELIST_PRINT); }
        }

        /// <summary>
        /// [办公用品及设备] 价格管理 规则集 规则集导出(biztype=81)
        /// </summary>
        public static bool LIMIT_PRICE_RULELIST_EXPORT
        {
            // Export for the same rule set list. It is independent of LIMIT_PRICE_RULE_EXPORT.
            get { return GetValue(OperatorLimit.LIMIT_PRICE_RULELIST_EXPORT); }
        }

        /// <summary>
        /// 采购中心 建立初始数据
        /// </summary>
        public static bool LIMIT_PRICE_INI
        {
            // Building initial data. The reverse action is checked on LIMIT_PRICE_UNINI.
            get { return GetValue(OperatorLimit.LIMIT_PRICE_INI); }
        }
        /// <summary>
        /// 固定资产 部门变动单
        /// </summary>
        public static bool LIMIT_PRICE_DEPARTMENTCHANGE
        {
            // The summary places this under fixed assets, while the name carries the PRICE prefix.
            // The key read is the one named, whatever module the summary gives.
            get { return GetValue(OperatorLimit.LIMIT_PRICE_DEPARTMENTCHANGE); }
        }
        /// <summary>
        /// 固定资产 减值单
        /// </summary>
        public static bool LIMIT_PRICE_IMPAIRMENT
        {
            // The summary places this under fixed assets, but the lookup uses the PRICE-prefixed
            // key of the same name.
            get { return GetValue(OperatorLimit.LIMIT_PRICE_IMPAIRMENT); }
        }
        /// <summary>
        /// 固定资产 根据汇总单生成新增单据
        /// </summary>
        public static bool LIMIT_PRICE_CREATEADDBILL
        {
            // Generating add documents from a summary document. The key name carries the PRICE
            // prefix, and that key is what gets read.
            get { return GetValue(OperatorLimit.LIMIT_PRICE_CREATEADDBILL); }
        }
        /// <summary>
        /// 固定资产 根据汇总单生成折旧业务单据
        /// </summary>
        public static bool LIMIT_PRICE_CREATEDEPRECIATIONBILL
        {
            // Generating depreciation documents from a summary document. The key read is the
            // PRICE-prefixed one named here.
            get { return GetValue(OperatorLimit.LIMIT_PRICE_CREATEDEPRECIATIONBILL); }
        }
        /// <summary>
        /// 固定资产 卡片复拷
        /// </summary>
        public static bool LIMIT_PRICE_CARDCOPY
        {
            // Copying an asset card is read from its own key. LIMIT_FIXED_CARD_ADD does not grant
            // it.
            get { return GetValue(OperatorLimit.LIMIT_PRICE_CARDCOPY); }
        }
        /// <summary>
        /// 固定资产 变动更改业务单据审批状态
        /// </summary>
        public static bool LIMIT_PRICE_CHANGECREATEBILLAUDITING
        {
            // Changing approval state of documents created from changes. The PRICE-prefixed key of
            // this name is the one read.
            get { return GetValue(OperatorLimit.LIMIT_PRICE_CHANGECREATEBILLAUDITING); }
        }
        /// <summary>
        /// 系统设置 历史数据导入导出
        /// </summary>
        public static bool LIMIT_SYSTEMSET_PREDATAINEXPORT
        {
            // Importing and exporting historical data share this one key.
            get { return GetValue(OperatorLimit.LIMIT_SYSTEMSET_PREDATAINEXPORT); }
        }
        /// <summary>
        /// 存储报表 商品数量明细表
        /// </summary>
        public static bool LIMIT_STOCKREPORT_GOODSNUMBERDETAIL
        {
            // Opening the goods quantity detail report. The print and export keys that follow are
            // read separately.
            get { return GetValue(OperatorLimit.LIMIT_STOCKREPORT_GOODSNUMBERDETAIL); }
        }
        /// <summary>
        /// 存储报表 商品数量明细表 打印
        /// </summary>
        public static bool LIMIT_STOCKREPORT_GOODSNUMBERDETAIL_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_STOCKREPORT_GOODSNUMBERDETAIL_PRINT); }
        }

        /// <summary>
        /// 存储报表 商品数量明细表 导出
        /// </summary>
        public static bool LIMIT_STOCKREPORT_GOODSNUMBERDETAIL_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_STOCKREPORT_GOODSNUMBERDETAIL_EXPORT); }
        }
        /// <summary>
        /// 价格管理 促销规则集查询 打印
        /// </summary>
        public static bool LIMIT_PRICE_PROMOTIONALRULESEARCH_PRINT
        {
            // This key and LIMIT_PRICE_PROMOTIONALRULE_PRINT carry the same summary but are
            // different OperatorLimit members. Granting one does not change what the other
            // returns.
            get { return GetValue(OperatorLimit.LIMIT_PRICE_PROMOTIONALRULESEARCH_PRINT); }
        }

        /// <summary>
        /// 价格管理 促销规则集查询 导出
        /// </summary>
        public static bool LIMIT_PRICE_PROMOTIONALRULESEARCH_EXPORT
        {
            // This key and LIMIT_PRICE_PROMOTIONALRULE_EXPORT are distinct despite matching
            // summaries. Checks must name the one the screen is wired to.
            get { return GetValue(OperatorLimit.LIMIT_PRICE_PROMOTIONALRULESEARCH_EXPORT); }
        }

        /// <summary>
        /// 价格管理 促销规则集 批量删除
        /// </summary>
        public static bool LIMIT_PRICE_PROMOTIONALRULE_BACTHDEL
        {
            get { return GetValue(OperatorLimit.LIMIT_PRICE_PROMOTIONALRULE_BACTHDEL); }
        }

        /// <summary>
        /// 价格管理 促销规则集 批量审核
        /// </summary>
        public static bool LIMIT_PRICE_PROMOTIONALRULE_BACTHAUDIT
        {
            get { return GetValue(OperatorLimit.LIMIT_PRICE_PROMOTIONALRULE_BACTHAUDIT); }
        }

        /// <summary>
        /// 价格管理 促销规则集 批量停用
        /// </summary>
        public static bool LIMIT_PRICE_PROMOTIONALRULE_BACTHSTOP
        {
            get { return GetValue(OperatorLimit.LIMIT_PRICE_PROMOTIONALRULE_BACTHSTOP); }
        }

        /// <summary>
        /// 价格管理 促销规则集查询 查询
        /// </summary>
        public static bool LIMIT_PRICE_PROMOTIONALRULE_SEARCH
        {
            // This is distinct from LIMIT_PRICE_PROMOTIONALRULESEARCH, which is summarised as
            // promotion rule query. The two are read through separate keys.
            get { return GetValue(OperatorLimit.LIMIT_PRICE_PROMOTIONALRULE_SEARCH); }
        }

        /// <summary>
        /// 价格管理 促销规则集查询 打印
        /// </summary>
        public static bool LIMIT_PRICE_PROMOTIONALRULE_PRINT
        {
            // Print for the promotion rule query screen. It is a separate key from the similarly
            // described LIMIT_PRICE_PROMOTIONALRULESEARCH_PRINT.
            get { return GetValue(OperatorLimit.LIMIT_PRICE_PROMOTIONALRULE_PRINT); }
        }

        /// <summary>
        /// 价格管理 促销规则集查询 导出
        /// </summary>
        public static bool LIMIT_PRICE_PROMOTIONALRULE_EXPORT
        {
            // Export for the promotion rule query screen. It is a separate key from
            // LIMIT_PRICE_PROMOTIONALRULESEARCH_EXPORT.
            get { return GetValue(OperatorLimit.LIMIT_PRICE_PROMOTIONALRULE_EXPORT); }
        }
        /// <summary>
        /// 价格管理 促销规则集查询 批量导入导出
        /// </summary>
        public static bool LIMIT_PRICE_PROMOTIONALRULE_INEXPORT
        {
            // Batch import/export is its own key. The plain export flag above does not grant it.
            get { return GetValue(OperatorLimit.LIMIT_PRICE_PROMOTIONALRULE_INEXPORT); }
        }

        /// <summary>
        /// 价格管理 促销规则集 停用
        /// </summary>
        public static bool LIMIT_PRICE_PROMOTIONALRULE_STOP
        {
            // Stopping a single promotion rule. Batch stop reads
            // LIMIT_PRICE_PROMOTIONALRULE_BACTHSTOP.
            get { return GetValue(OperatorLimit.LIMIT_PRICE_PROMOTIONALRULE_STOP); }
        }
        /// <summary>
        /// 价格管理 促销规则集审核
        /// </summary>
        public static bool LIMIT_PRICE_PROMOTIONALRULE_AUDIT
        {
            // Single promotion rule audit. Batch audit reads
            // LIMIT_PRICE_PROMOTIONALRULE_BACTHAUDIT.
            get { return GetValue(OperatorLimit.LIMIT_PRICE_PROMOTIONALRULE_AUDIT); }
        }

        /// <summary>
        /// 价格管理 促销规则集修改他人单据
        /// </summary>
        public static bool LIMIT_PRICE_PROMOTIONALRULE_MODIFYOTHER
        {
            // Editing other operators' promotion rule documents reads a key separate from the rule
            // set one above.
            get { return GetValue(OperatorLimit.LIMIT_PRICE_PROMOTIONALRULE_MODIFYOTHER); }
        }
        /// <summary>
        /// 冻结业务
        /// </summary>
        public static bool LIMIT_FROZEBUSINESS
        {
            // A single key controls frozen business. No sub-action keys are shown for it.
            get { return GetValue(OperatorLimit.LIMIT_FROZEBUSINESS); }
        }
        /// <summary>
        /// 零售退货 增加
        /// </summary>
        public static bool LIMIT_RETAILSALEBACK
        {
            // The summary calls this adding a retail return. The key has no _ADD suffix, so the
            // base name is the add check.
            get { return GetValue(OperatorLimit.LIMIT_RETAILSALEBACK); }
        }

        /// <summary>
        /// 零售退货 审核
        /// </summary>
        public static bool LIMIT_RETAILSALEBACK_PASS
        {
            // Approval of retail returns. It is independent of the add flag above.
            get { return GetValue(OperatorLimit.LIMIT_RETAILSALEBACK_PASS); }
        }
        /// <summary>
        /// 零售退货 查询
        /// </summary>
        public static bool LIMIT_RETAILSALEBACK_SEARCH
        {
            get { return GetValue(OperatorLimit.LIMIT_RETAILSALEBACK_SEARCH); }
        }
        /// <summary>
        /// 零售退货 打印
        /// </summary>
        public static bool LIMIT_RETAILSALEBACK_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_RETAILSALEBACK_PRINT); }
        }
        /// <summary>
        /// 零售退货 导出
        /// </summary>
        public static bool LIMIT_RETAILSALEBACK_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_RETAILSALEBACK_EXPORT); }
        }
        /// <summary>
        /// 价格管理 取消初始化标志
        /// </summary>
        public static bool LIMIT_PRICE_UNINI
        {
            // Clearing the initialisation mark is checked apart from LIMIT_PRICE_INI, which covers
            // building initial data.
            get { return GetValue(OperatorLimit.LIMIT_PRICE_UNINI); }
        }
        /// <summary>
        /// 固定资产 折旧方式变更
        /// </summary>
        public static bool LIMIT_DEPRECIATION_TYPECHANGE
        {
            // Changing the depreciation method is checked on its own key, not on the card modify
            // flag.
            get { return GetValue(OperatorLimit.LIMIT_DEPRECIATION_TYPECHANGE); }
        }
        /// <summary>
        /// 系统设置 价格管理 参数设置 参考成本价
        /// </summary>
        public static bool LIMIT_REFERENCE_COSTPRICE
        {
            // Reference cost price setting, read like every other flag through GetValue with no
            // extra condition.
            get { return GetValue(OperatorLimit.LIMIT_REFERENCE_COSTPRICE); }
        }


        /// <summary>
        /// 固定资产 统计查询  折旧计划(按月) 查询
        /// </summary>
        public static bool LIMIT_FIXED_DEPRECIATIONPLANMONTH_SEARCH
        {
            // Monthly depreciation plan query reads a key distinct from
            // LIMIT_FIXED_DEPRECIATIONPLAN_SEARCH.
            get { return GetValue(OperatorLimit.LIMIT_FIXED_DEPRECIATIONPLANMONTH_SEARCH); }
        }
        /// <summary>
        /// 固定资产 统计查询  折旧计划(按月) 打印
        /// </summary>
        public static bool LIMIT_FIXED_DEPRECIATIONPLANMONTH_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_DEPRECIATIONPLANMONTH_PRINT); }
        }
        /// <summary>
        /// 固定资产 统计查询  折旧计划(按月) 导出
        /// </summary>
        public static bool LIMIT_FIXED_DEPRECIATIONPLANMONTH_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_DEPRECIATIONPLANMONTH_EXPORT); }
        }

        /// <summary>
        /// 员工恋查询
        /// </summary>
        public static bool LIMIT_EMPLOYEELIFT_REFERENCE
        {
            // The name and summary are used as they stand. Print and export read the keys with
            // matching suffixes.
            get { return GetValue(OperatorLimit.LIMIT_EMPLOYEELIFT_REFERENCE); }
        }

        /// <summary>
        /// 员工恋查询  打印
        /// </summary>
        public static bool LIMIT_EMPLOYEELIFT_REFERENCE_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_EMPLOYEELIFT_REFERENCE_PRINT); }
        }

        /// <summary>
        /// 员工恋查询  导出
        /// </summary>
        public static bool LIMIT_EMPLOYEELIFT_REFERENCE_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_EMPLOYEELIFT_REFERENCE_EXPORT); }
        }

        /// <summary>
        /// 商品批量导出导入
        /// </summary>
        public static bool LIMIT_BILL_BATCHINEXPORT
        {
            // Batch import/export of goods is a single key that covers both directions.
            get { return GetValue(OperatorLimit.LIMIT_BILL_BATCHINEXPORT); }
        }
        /// <summary>
        /// POS查询 终端管理 
        /// </summary>
        public static bool LIMIT_NPOS_TERMINALMANAGE
        {
            get { return GetValue(OperatorLimit.LIMIT_NPOS_TERMINALMANAGE); }
        }

        /// <summary>
        /// POS查询 终端管理   新增
        /// </summary>
        public static bool LIMIT_NPOS_TERMINALMANAGE_ADD
        {
            get { return GetValue(OperatorLimit.LIMIT_NPOS_TERMINALMANAGE_ADD); }
        }

        /// <summary>
        /// POS查询 终端管理   修改
        /// </summary>
        public static bool LIMIT_NPOS_TERMINALMANAGE_MODIFY
        {
            get { return GetValue(OperatorLimit.LIMIT_NPOS_TERMINALMANAGE_MODIFY); }
        }

        /// <summary>
        /// POS查询 终端管理   删除
        /// </summary>
        public static bool LIMIT_NPOS_TERMINALMANAGE_DEL
        {
            get { return GetValue(OperatorLimit.LIMIT_NPOS_TERMINALMANAGE_DEL); }
        }

        /// <summary>
        /// POS查询 终端管理   停用
        /// </summary>
        public static bool LIMIT_NPOS_TERMINALMANAGE_STOP
        {
            get { return GetValue(OperatorLimit.LIMIT_NPOS_TERMINALMANAGE_STOP); }
        }

        /// <summary>
        /// POS查询 终端管理   打印
        /// </summary>
        public static bool LIMIT_NPOS_TERMINALMANAGE_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_NPOS_TERMINALMANAGE_PRINT); }
        }

        /// <summary>
        /// POS查询 终端管理   导出
        /// </summary>
        public static bool LIMIT_NPOS_TERMINALMANAGE_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_NPOS_TERMINALMANAGE_EXPORT); }
        }

        /// <summary>
        /// POS查询 终端管理  导出导入
        /// </summary>
        public static bool LIMIT_NPOS_TERMINALMANAGE_INEXPORT
        {
            // Terminal import/export is read apart from terminal export above.
            get { return GetValue(OperatorLimit.LIMIT_NPOS_TERMINALMANAGE_INEXPORT); }
        }

        /// <summary>
        /// POS查询 备用金设置 收取押金按钮
        /// </summary>
        public static bool LIMIT_NPOS_BATCHSET_GETMONEY
        {
            // Applies to the deposit button in the float settings. It is the only key shown for
            // that screen.
            get { return GetValue(OperatorLimit.LIMIT_NPOS_BATCHSET_GETMONEY); }
        }

        /// <summary>
        /// POS查询 流水帐查询
        /// </summary>
        public static bool LIMIT_NPOS_FLOWDATA
        {
            // Opening the flow ledger. Viewing details reads LIMIT_NPOS_FLOWDATA_DETAIL
            // separately.
            get { return GetValue(OperatorLimit.LIMIT_NPOS_FLOWDATA); }
        }

        /// <summary>
        /// POS查询 流水帐查询 查看详细
        /// </summary>
        public static bool LIMIT_NPOS_FLOWDATA_DETAIL
        {
            get { return GetValue(OperatorLimit.LIMIT_NPOS_FLOWDATA_DETAIL); }
        }

        /// <summary>
        /// POS查询 电子秤通讯参数设置 接口参数设置
        /// </summary>
        public static bool LIMIT_NPOS_RELECTRONWEIGH_INTERFACESET
        {
            get { return GetValue(OperatorLimit.LIMIT_NPOS_RELECTRONWEIGH_INTERFACESET); }
        }

        /// <summary>
        /// POS查询 电子秤通讯参数设置 模板设置
        /// </summary>
        public static bool LIMIT_NPOS_RELECTRONWEIGH_TEMPSET
        {
            get { return GetValue(OperatorLimit.LIMIT_NPOS_RELECTRONWEIGH_TEMPSET); }
        }

        /// <summary>
        /// POS查询 清洁机 模板代码查询
        /// </summary>
        public static bool LIMIT_NPOS_CLEANINGMACHINESEARCH
        {
            get { return GetValue(OperatorLimit.LIMIT_NPOS_CLEANINGMACHINESEARCH); }
        }

        /// <summary>
        /// POS查询 清洁机 查询其他模板
        /// </summary>
        public static bool LIMIT_NPOS_SEARCHOTHENCLEANINGMACHINE
        {
            // Querying other templates reads a key separate from the template code query above.
            get { return GetValue(OperatorLimit.LIMIT_NPOS_SEARCHOTHENCLEANINGMACHINE); }
        }

        /// <summary>
        /// POS查询 清洁机 打印
        /// </summary>
        public static bool LIMIT_NPOS_CLEANINGMACHINE_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_NPOS_CLEANINGMACHINE_PRINT); }
        }

        /// <summary>
        /// POS查询 资金管理 出纳退款
        /// </summary>
        public static bool LIMIT_NPOS_OUTMONEY
        {
            // Cashier refund and the salesperson collection below are separate keys, and the
            // shared query flag does not grant either one.
            get { return GetValue(OperatorLimit.LIMIT_NPOS_OUTMONEY); }
        }

        /// <summary>
        /// POS查询 资金管理 营业员收款
        /// </summary>
        public static bool LIMIT_NPOS_INMONEY
        {
            get { return GetValue(OperatorLimit.LIMIT_NPOS_INMONEY); }
        }

        /// <summary>
        /// POS查询 资金管理 查询
        /// </summary>
        public static bool LIMIT_NPOS_INOUTMONEYSEARCH
        {
            get { return GetValue(OperatorLimit.LIMIT_NPOS_INOUTMONEYSEARCH); }
        }

        /// <summary>
        /// POS查询 资金管理 现金流水清点
        /// </summary>
        public static bool LIMIT_NPOS_CHANGENOW
        {
            get { return GetValue(OperatorLimit.LIMIT_NPOS_CHANGENOW); }
        }

        /// <summary>
        /// POS查询 单据管理 单据补正
        /// </summary>
        public static bool LIMIT_NPOS_MAKECORRECT
        {
            get { return GetValue(OperatorLimit.LIMIT_NPOS_MAKECORRECT); }
        }

        /// <summary>
        /// POS查询 单据管理 作废单据
        /// </summary>
        public static bool LIMIT_NPOS_ALLBILLCANCEL
        {
            get { return GetValue(OperatorLimit.LIMIT_NPOS_ALLBILLCANCEL); }
        }

        /// <summary>
        /// POS查询 单据管理 单据补差
        /// </summary>
        public static bool LIMIT_NPOS_BUSINESSEARCH
        {
            // The summary describes document price-difference adjustment, while the name reads as
            // a search. The key named here is the one used.
            get { return GetValue(OperatorLimit.LIMIT_NPOS_BUSINESSEARCH); }
        }

        /// <summary>
        /// POS查询 单据管理 补印小票
        /// </summary>
        public static bool LIMIT_NPOS_UPBILLPRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_NPOS_UPBILLPRINT); }
        }

        /// <summary>
        /// POS查询 单据管理 单品折扣
        /// </summary>
        public static bool LIMIT_NPOS_INDIVIDUALDISCOUNT
        {
            // Single-item discount. The whole-order discount below is a separate key.
            get { return GetValue(OperatorLimit.LIMIT_NPOS_INDIVIDUALDISCOUNT); }
        }

        /// <summary>
        /// POS查询 单据管理 全部订单折扣
        /// </summary>
        public static bool LIMIT_NPOS_ALLBILLDISCOUNT
        {
            get { return GetValue(OperatorLimit.LIMIT_NPOS_ALLBILLDISCOUNT); }
        }

        /// <summary>
        /// POS查询 单据管理 单品改价
        /// </summary>
        public static bool LIMIT_NPOS_CHANGEPRICE
        {
            // Changing a single item's price is independent of both discount keys.
            get { return GetValue(OperatorLimit.LIMIT_NPOS_CHANGEPRICE); }
        }

        /// <summary>
        /// POS查询 单据管理 挂单
        /// </summary>
        public static bool LIMIT_NPOS_STOPBILL
        {
            get { return GetValue(OperatorLimit.LIMIT_NPOS_STOPBILL); }
        }

        /// <summary>
        /// POS查询 单据管理 允许存储运算
        /// </summary>
        public static bool LIMIT_NPOS_ALLOWDAYACCOUNT
        {
            // The summary calls this "allow storage calculation", although the name mentions a day
            // account. The key is read as named.
            get { return GetValue(OperatorLimit.LIMIT_NPOS_ALLOWDAYACCOUNT); }
        }

        /// <summary>
        /// POS查询 日结单管理 查询
        /// </summary>
        public static bool LIMIT_NPOS_DAYACCOUNTSEARCH
        {
            get { return GetValue(OperatorLimit.LIMIT_NPOS_DAYACCOUNTSEARCH); }
        }

        /// <summary>
        /// POS查询 日结单管理 日结单删除
        /// </summary>
        public static bool LIMIT_NPOS_DAYACCOUNTDEL
        {
            // Deleting a daily settlement reads its own key, apart from the settlement query flag.
            get { return GetValue(OperatorLimit.LIMIT_NPOS_DAYACCOUNTDEL); }
        }

        /// <summary>
        /// POS查询 日结单管理 退款功能
        /// </summary>
        public static bool LIMIT_NPOS_BACKBILL
        {
            // The refund function under daily settlement reads this key, not LIMIT_NPOS_OUTMONEY.
            get { return GetValue(OperatorLimit.LIMIT_NPOS_BACKBILL); }
        }

        /// <summary>
        /// POS查询 强制登录
        /// </summary>
        public static bool LIMIT_NPOS_FORCELOGIN
        {
            // Forced login reads this key. Nothing in this class ties it to any other POS flag.
            get { return GetValue(OperatorLimit.LIMIT_NPOS_FORCELOGIN); }
        }


        /// <summary>
        /// 会计核算 账务处理 审核 一键审核
        /// </summary>
        public static bool LIMIT_AUDIT_ALLUNAUDITVOUCHER
        {
            // One-click audit of vouchers has its own key. It is read apart from the batch review
            // key below, so granting either one leaves the other as it is.
            get { return GetValue(OperatorLimit.LIMIT_AUDIT_ALLUNAUDITVOUCHER); }
        }


        /// <summary>
        /// 会计核算 账务处理 审核 批量复核
        /// </summary>
        public static bool LIMIT_CHECK_ALLUNAUDITVOUCHERCHECK
        {
            // Batch review of unaudited vouchers reads a different key from the one-click audit
            // above, even though both sit under the same audit menu.
            get { return GetValue(OperatorLimit.LIMIT_CHECK_ALLUNAUDITVOUCHERCHECK); }
        }


        /// <summary>
        /// 会计核算 核算管理 整理凭证 清理已作废凭证
        /// </summary>
        public static bool LIMIT_AC_CANCELVOUCHERCLEAR
        {
            // Clearing voided vouchers is the parent entry. Its sub-actions each read their own
            // key and are not combined with this one here.
            get { return GetValue(OperatorLimit.LIMIT_AC_CANCELVOUCHERCLEAR); }
        }


        /// <summary>
        /// 会计核算 核算管理 整理凭证 删除已作废凭证
        /// </summary>
        public static bool LIMIT_AC_CANCELVOUCHERCLEAR_DEL
        {
            // Deleting voided vouchers is checked on its own key. The clear-voided flag above does
            // not imply it, and neither does delete-all below.
            get { return GetValue(OperatorLimit.LIMIT_AC_CANCELVOUCHERCLEAR_DEL); }
        }


        /// <summary>
        ///  会计核算 核算管理 整理凭证 删除所有已作废凭证
        /// </summary>
        public static bool LIMIT_AC_CANCELVOUCHERCLEAR_ALLDEL
        {
            // Deleting all voided vouchers is a separate key from deleting them one at a time. A
            // caller that wants both must read both.
            get { return GetValue(OperatorLimit.LIMIT_AC_CANCELVOUCHERCLEAR_ALLDEL); }
        }


        /// <summary>
        /// 会计核算 核算管理 整理凭证 重排凭证号
        /// </summary>
        public static bool LIMIT_AC_RECOMPOSITIONVOUCHERNUM
        {
            // Renumbering vouchers reads its own key, independent of the voided-voucher cleanup
            // flags.
            get { return GetValue(OperatorLimit.LIMIT_AC_RECOMPOSITIONVOUCHERNUM); }
        }

    }
}
