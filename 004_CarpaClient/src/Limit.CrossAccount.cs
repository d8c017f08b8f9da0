/*
 * Answers operator permission checks through static, read-only bool properties: each getter passes
 * the OperatorLimit member of the same name to GetValue and returns that bool unchanged. No getter
 * holds a field, caches a result or reads another property, so every read makes a fresh GetValue
 * call and the properties can be read in any order. Keys that belong together, such as the query,
 * print and export variants of one report or the start and stop variants of one scheme, are still
 * separate properties, and this class enforces no link between them. A caller checks each action
 * against its own property.
 */
using Galbenia.Windows.Common;

namespace CarpaClient
{
    public partial class Limit : IClientCacheConsumer
    {
        /// <summary>
        /// Read through the class name with no instance. There is no setter, so the only way this
        /// value changes is through what GetValue reports for the key.
        /// </summary>
        public static bool LIMIT_INCENTIVE_COMMISSIONSCHEME_AUDIT
        {
            // Nothing is kept between reads: reading this property twice makes two GetValue calls
            // with the same key, and the two results are returned as they come.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_INCENTIVE_COMMISSIONSCHEME_AUDIT); }
        }

        /// <summary>
        /// A separate key from the audit property above, not its negation; this class allows both
        /// to be true or both false at once.
        /// </summary>
        public static bool LIMIT_INCENTIVE_COMMISSIONSCHEME_UNAUDIT
        {
            // Returns GetValue's bool as is; this getter applies no default, no inversion and no
            // fallback to another key.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_INCENTIVE_COMMISSIONSCHEME_UNAUDIT); }
        }

        /// <summary>
        /// Print and export for the commission scheme are two keys; as far as this class is
        /// concerned, a true result for one says nothing about the other.
        /// </summary>
        public static bool LIMIT_INCENTIVE_COMMISSIONSCHEME_PRINT
        {
            // Example: a caller gating a print action reads this property alone; reading the audit
            // property instead would test a different key.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_INCENTIVE_COMMISSIONSCHEME_PRINT); }
        }

        /// <summary>
        /// Export is checked independently of print; neither getter calls the other.
        /// </summary>
        public static bool LIMIT_INCENTIVE_COMMISSIONSCHEME_EXPORT
        {
            // The getter names the OperatorLimit member directly, so renaming or removing that
            // member fails at compile time here rather than at run time.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_INCENTIVE_COMMISSIONSCHEME_EXPORT); }
        }

        ///查阅其他人利润与提成计划中的值 
        public static bool LIMIT_INCENTIVE_VIEWOTHER_ACCORDINGPLAN
        {
            // This key is distinct from LIMIT_INCENTIVE_ACCOUNTBYPLAN and from the ACCORDINGPLAN
            // start and stop keys further down; none of those is consulted by this getter.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_INCENTIVE_VIEWOTHER_ACCORDINGPLAN); }
        }

        /// <summary>
        /// Shares a prefix with LIMIT_INCENTIVE_ACCOUNTBYPLAN below, but the two read different
        /// OperatorLimit members and can disagree.
        /// </summary>
        public static bool LIMIT_INCENTIVE_ACCOUNT
        {
            // Example: if GetValue yields true for OperatorLimit.LIMIT_INCENTIVE_ACCOUNT, this
            // property returns true on that read; the next read asks GetValue again.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_INCENTIVE_ACCOUNT); }
        }

        ///批量打印快递单权限 
        public static bool LIMIT_MOREAPP_BATCHPRINTEXPRESSBILL
        {
            // Batch printing is its own key; LIMIT_SALE_PRINTEXPRESSBILL below is read separately,
            // so a true result for one does not imply the other here.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_MOREAPP_BATCHPRINTEXPRESSBILL); }
        }

        ///快递单打印平台配置单 
        public static bool LIMIT_SALE_PRINTEXPRESSBILL
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SALE_PRINTEXPRESSBILL); }
        }

        ///数据引入引出权限 
        public static bool LIMIT_SYSMENU_DATAINOUT
        {
            // Unlike the report keys in this class, this one has no matching print or export
            // variant among these properties; its bool stands alone.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SYSMENU_DATAINOUT); }
        }

        ///项目科目组合设置 
        public static bool LIMIT_PROJECT_ACITEMCOMBINATION
        {
            // Setting, print and export for the combination are three keys. A caller that reads
            // true here still has to read LIMIT_PROJECT_ACITEMCOMBINATION_PRINT or _EXPORT for
            // those actions.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_PROJECT_ACITEMCOMBINATION); }
        }

        ///项目科目组合打印 
        public static bool LIMIT_PROJECT_ACITEMCOMBINATION_PRINT
        {
            // The print variant is not derived from the base key; GetValue is asked about this key
            // alone.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_PROJECT_ACITEMCOMBINATION_PRINT); }
        }

        ///项目科目组合导出 
        public static bool LIMIT_PROJECT_ACITEMCOMBINATION_EXPORT
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_PROJECT_ACITEMCOMBINATION_EXPORT); }
        }

        ///出纳银行日记账导出 
        public static bool LIMIT_TELLER_BANKJOURNAL_EXPORT
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_BANKJOURNAL_EXPORT); }
        }

        ///简便方案启用禁用 
        public static bool LIMIT_INCENTIVE_COMMISSIONSCHEME_START
        {
            // START and STOP carry the same description but are two keys. Enabling and disabling
            // can be set apart, and a true START says nothing about STOP.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_INCENTIVE_COMMISSIONSCHEME_START); }
        }

        ///简便方案启用禁用 
        public static bool LIMIT_INCENTIVE_COMMISSIONSCHEME_STOP
        {
            // Paired with LIMIT_INCENTIVE_COMMISSIONSCHEME_START above; each getter reads only its
            // own member.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_INCENTIVE_COMMISSIONSCHEME_STOP); }
        }

        ///销售送货单批量终止权限 
        public static bool LIMIT_SALEORDERBILL_BATCHSTOP
        {
            // The result covers only this batch key; no other key is consulted on the way.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SALEORDERBILL_BATCHSTOP); }
        }

        ///基本信息初始数据编辑节点 
        public static bool LIMIT_VIPCARD_INIDATA_EDIT
        {
            // Example: when GetValue returns false for OperatorLimit.LIMIT_VIPCARD_INIDATA_EDIT,
            // this property returns false regardless of any other key.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_VIPCARD_INIDATA_EDIT); }
        }

        ///往来账目-账目查询设置添加 
        public static bool LIMIT_CROSSACCOUNT_QUERYSET_ADD
        {
            // The four query-setting keys, ADD, EDIT, DEL and QUERY, are independent. This class
            // does not make edit or delete depend on add or query.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_CROSSACCOUNT_QUERYSET_ADD); }
        }

        ///往来账目-账目查询设置编辑 
        public static bool LIMIT_CROSSACCOUNT_QUERYSET_EDIT
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_CROSSACCOUNT_QUERYSET_EDIT); }
        }

        ///往来账目-账目查询设置删除 
        public static bool LIMIT_CROSSACCOUNT_QUERYSET_DEL
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_CROSSACCOUNT_QUERYSET_DEL); }
        }

        ///往来账目-账目查询设置查询 
        public static bool LIMIT_CROSSACCOUNT_QUERYSET_QUERY
        {
            // QUERY is read alone; the ADD, EDIT and DEL keys above are not read here, and none of
            // them reads this key either.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_CROSSACCOUNT_QUERYSET_QUERY); }
        }

        ///货品往来账户购进统计查询 
        public static bool LIMIT_CROSSACCOUNT_PTYPEBUYCOUNT_QUERY
        {
            // The PTYPE and BTYPE buy-count groups each have QUERY, PRINT and EXPORT keys, six in
            // all, and none is computed from another.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_CROSSACCOUNT_PTYPEBUYCOUNT_QUERY); }
        }

        ///货品往来账户购进统计打印 
        public static bool LIMIT_CROSSACCOUNT_PTYPEBUYCOUNT_PRINT
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_CROSSACCOUNT_PTYPEBUYCOUNT_PRINT); }
        }

        ///货品往来账户购进统计导出 
        public static bool LIMIT_CROSSACCOUNT_PTYPEBUYCOUNT_EXPORT
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_CROSSACCOUNT_PTYPEBUYCOUNT_EXPORT); }
        }

        ///往来单位购进统计查询 
        public static bool LIMIT_CROSSACCOUNT_BTYPEBUYCOUNT_QUERY
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_CROSSACCOUNT_BTYPEBUYCOUNT_QUERY); }
        }

        ///往来单位购进统计打印 
        public static bool LIMIT_CROSSACCOUNT_BTYPEBUYCOUNT_PRINT
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_CROSSACCOUNT_BTYPEBUYCOUNT_PRINT); }
        }

        ///往来单位购进统计导出 
        public static bool LIMIT_CROSSACCOUNT_BTYPEBUYCOUNT_EXPORT
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_CROSSACCOUNT_BTYPEBUYCOUNT_EXPORT); }
        }

        ///往来账单货品明细表查询 
        public static bool LIMIT_CROSSACCOUNT_INVOICINGSUMMARY_QUERY
        {
            // Query, print and export for this summary are read one key at a time. A caller that
            // needs all three must read all three properties.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_CROSSACCOUNT_INVOICINGSUMMARY_QUERY); }
        }

        ///往来账单货品明细表打印 
        public static bool LIMIT_CROSSACCOUNT_INVOICINGSUMMARY_PRINT
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_CROSSACCOUNT_INVOICINGSUMMARY_PRINT); }
        }

        ///往来账单货品明细表导出 
        public static bool LIMIT_CROSSACCOUNT_INVOICINGSUMMARY_EXPORT
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_CROSSACCOUNT_INVOICINGSUMMARY_EXPORT); }
        }

        ///货品往来账户销售统计查询 
        public static bool LIMIT_CROSSACCOUNT_PTYPESALECOUNT_QUERY
        {
            // The sale-count groups each add a COSTPRICE key further down. Those are separate from
            // QUERY, so this can be true while the cost-price key is false.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_CROSSACCOUNT_PTYPESALECOUNT_QUERY); }
        }

        ///货品往来账户销售统计打印 
        public static bool LIMIT_CROSSACCOUNT_PTYPESALECOUNT_PRINT
        {
            // Print for this group is read without the group's QUERY key, so the two results can
            // disagree.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_CROSSACCOUNT_PTYPESALECOUNT_PRINT); }
        }

        ///货品往来账户销售统计导出 
        public static bool LIMIT_CROSSACCOUNT_PTYPESALECOUNT_EXPORT
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_CROSSACCOUNT_PTYPESALECOUNT_EXPORT); }
        }

        ///往来单位销售统计查询 
        public static bool LIMIT_CROSSACCOUNT_BTYPESALECOUNT_QUERY
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_CROSSACCOUNT_BTYPESALECOUNT_QUERY); }
        }

        ///往来单位销售统计打印 
        public static bool LIMIT_CROSSACCOUNT_BTYPESALECOUNT_PRINT
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_CROSSACCOUNT_BTYPESALECOUNT_PRINT); }
        }

        ///往来单位销售统计导出 
        public static bool LIMIT_CROSSACCOUNT_BTYPESALECOUNT_EXPORT
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_CROSSACCOUNT_BTYPESALECOUNT_EXPORT); }
        }

        ///销售账余额表查询 
        public static bool LIMIT_CROSSACCOUNT_ACCOUNTBALANCE_QUERY
        {
            // The ACCOUNTBALANCE keys are distinct from LIMIT_ACCOUNTBALANCESUM_QUERY, PRINT and
            // EXPORT further down despite the similar names.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_CROSSACCOUNT_ACCOUNTBALANCE_QUERY); }
        }

        ///销售账余额表打印 
        public static bool LIMIT_CROSSACCOUNT_ACCOUNTBALANCE_PRINT
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_CROSSACCOUNT_ACCOUNTBALANCE_PRINT); }
        }

        ///销售账余额表导出 
        public static bool LIMIT_CROSSACCOUNT_ACCOUNTBALANCE_EXPORT
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_CROSSACCOUNT_ACCOUNTBALANCE_EXPORT); }
        }

        ///往来账目-货品销售统计表查询 
        public static bool LIMIT_CROSSACCOUNT_AUXILIARYBALANCE_QUERY
        {
            // AUXILIARYBALANCE is separate from the AC_AUXILIARYDETAILS keys later in the class;
            // each group is read by its own getters.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_CROSSACCOUNT_AUXILIARYBALANCE_QUERY); }
        }

        ///往来账目-货品销售统计表打印 
        public static bool LIMIT_CROSSACCOUNT_AUXILIARYBALANCE_PRINT
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_CROSSACCOUNT_AUXILIARYBALANCE_PRINT); }
        }

        ///往来账目-货品销售统计表导出 
        public static bool LIMIT_CROSSACCOUNT_AUXILIARYBALANCE_EXPORT
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_CROSSACCOUNT_AUXILIARYBALANCE_EXPORT); }
        }

        ///货品往来账户销售统计查看成本价 
        public static bool LIMIT_CROSSACCOUNT_PTYPESALECOUNT_COSTPRICE
        {
            // A cost-price key read on its own. It does not check
            // LIMIT_CROSSACCOUNT_PTYPESALECOUNT_QUERY, so a caller combining both must read both.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_CROSSACCOUNT_PTYPESALECOUNT_COSTPRICE); }
        }

        ///往来单位销售统计查看成本价 
        public static bool LIMIT_CROSSACCOUNT_BTYPESALECOUNT_COSTPRICE
        {
            // Same pattern for the BTYPE group: a separate bool, independent of the BTYPE
            // sale-count query key.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_CROSSACCOUNT_BTYPESALECOUNT_COSTPRICE); }
        }

        ///销售发货提成引入引出 
        public static bool LIMIT_COMMISSION_SALE_SEND_INEXPORT
        {
            // The four COMMISSION in/export keys are split by sale or buy and by send or
            // gathering. Each combination is its own key and getter.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_COMMISSION_SALE_SEND_INEXPORT); }
        }

        ///销售收款提成引入引出 
        public static bool LIMIT_COMMISSION_SALE_GATHERING_INEXPORT
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_COMMISSION_SALE_GATHERING_INEXPORT); }
        }

        ///购进入库提成引导引出 
        public static bool LIMIT_COMMISSION_BUY_SEND_INEXPORT
        {
            // Example: a true result here for buy-send says nothing about
            // LIMIT_COMMISSION_BUY_GATHERING_INEXPORT on the next property.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_COMMISSION_BUY_SEND_INEXPORT); }
        }

        ///购进付款提成引入引出 
        public static bool LIMIT_COMMISSION_BUY_GATHERING_INEXPORT
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_COMMISSION_BUY_GATHERING_INEXPORT); }
        }

        ///出纳转账单过账 
        public static bool LIMIT_TELLER_FUNDSMOVEBILL_VCHPASS
        {
            // Posting and searching the teller transfer bill are two keys; this class does not
            // make posting depend on search.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_FUNDSMOVEBILL_VCHPASS); }
        }

        ///出纳转账单查询 
        public static bool LIMIT_TELLER_FUNDSMOVEBILL_SEARCH
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_FUNDSMOVEBILL_SEARCH); }
        }

        ///调价单引入引出权限 
        public static bool LIMIT_PRICE_ALLOT_INEXPORT
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_PRICE_ALLOT_INEXPORT); }
        }

        ///出纳最终对账打印 
        public static bool LIMIT_TELLER_FINALRECONCILIATION_PRINT
        {
            // Print and export for final reconciliation are read separately, each with a single
            // GetValue call.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_FINALRECONCILIATION_PRINT); }
        }

        ///出纳最终对账导出 
        public static bool LIMIT_TELLER_FINALRECONCILIATION_EXPORT
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_FINALRECONCILIATION_EXPORT); }
        }

        ///发放奖励取消审核限制 
        public static bool LIMIT_INCENTIVEBILL_UNPASS
        {
            // UNPASS and LIMIT_INCENTIVEBILL_PASS further down are two independent keys, not one
            // flag and its inverse.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_INCENTIVEBILL_UNPASS); }
        }

        ///出纳银行存款余额调节表打印 
        public static bool LIMIT_TELLER_PENDING_PRINT
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_PENDING_PRINT); }
        }

        ///出纳银行存款余额调节表导出 
        public static bool LIMIT_TELLER_PENDING_EXPORT
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_PENDING_EXPORT); }
        }

        ///出纳银行勾对打印 
        public static bool LIMIT_TELLER_BANKDEPOSITRECONCILIATION_PRINT
        {
            // The bank deposit reconciliation has four keys here: PRINT, EXPORT, TICK and
            // CANCELTICK. Through this class, a true TICK does not imply a true CANCELTICK.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_BANKDEPOSITRECONCILIATION_PRINT); }
        }

        ///出纳银行勾对导出 
        public static bool LIMIT_TELLER_BANKDEPOSITRECONCILIATION_EXPORT
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_BANKDEPOSITRECONCILIATION_EXPORT); }
        }

        ///出纳银行勾对勾对银行 
        public static bool LIMIT_TELLER_BANKDEPOSITRECONCILIATION_TICK
        {
            // TICK does not read CANCELTICK; each action is checked against its own member.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_BANKDEPOSITRECONCILIATION_TICK); }
        }

        ///出纳银行勾对取消勾对银行 
        public static bool LIMIT_TELLER_BANKDEPOSITRECONCILIATION_CANCELTICK
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TELLER_BANKDEPOSITRECONCILIATION_CANCELTICK); }
        }

        ///奖励规则停用启用 
        public static bool LIMIT_INCENTIVE_RULE_STOP
        {
            // STOP is declared before START in this pair, but declaration order has no effect;
            // each getter runs only when it is read.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_INCENTIVE_RULE_STOP); }
        }

        ///奖励规则停用启用 
        public static bool LIMIT_INCENTIVE_RULE_START
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_INCENTIVE_RULE_START); }
        }

        ///按计划回算停用启用 
        public static bool LIMIT_INCENTIVE_ACCORDINGPLAN_STOP
        {
            // The ACCORDINGPLAN start and stop keys share a description, yet each reads its own
            // member and may differ from the other.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_INCENTIVE_ACCORDINGPLAN_STOP); }
        }

        ///按计划回算停用启用 
        public static bool LIMIT_INCENTIVE_ACCORDINGPLAN_START
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_INCENTIVE_ACCORDINGPLAN_START); }
        }

        ///按计划回算取值 
        public static bool LIMIT_INCENTIVE_ACCOUNTBYPLAN
        {
            // ACCOUNTBYPLAN is separate from both ACCORDINGPLAN keys above and from
            // LIMIT_INCENTIVE_ACCOUNT; none of them is consulted here.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_INCENTIVE_ACCOUNTBYPLAN); }
        }

        ///发放奖励审核限制 
        public static bool LIMIT_INCENTIVEBILL_PASS
        {
            // PASS is read independently of LIMIT_INCENTIVEBILL_UNPASS earlier in the class.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_INCENTIVEBILL_PASS); }
        }

        ///期初应收款余额引入 
        public static bool LIMIT_INI_ZWINI_REPORTIN
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_INI_ZWINI_REPORTIN); }
        }

        /// <summary>
        /// Declared with no description comment, so the key name is its only label here.
        /// </summary>
        public static bool LIMIT_SALE_BACK_EXPORTIN
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SALE_BACK_EXPORTIN); }
        }

        /// <summary>
        /// Independent of LIMIT_SALE_BACK_EXPORTIN above; the two getters pass different
        /// OperatorLimit members.
        /// </summary>
        public static bool LIMIT_BUY_BACK_EXPORTIN
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BUY_BACK_EXPORTIN); }
        }

        ///库存盘点单引入引出权限 
        public static bool LIMIT_STOCKCHECK_EXPORTIN
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_STOCKCHECK_EXPORTIN); }
        }

        ///价格管理维护-价格管理信息-引出引入 
        public static bool LIMIT_PRICE_MANAGE_INFO_EXPORTIN
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_PRICE_MANAGE_INFO_EXPORTIN); }
        }

        ///会员单据充值新增权限 
        public static bool LIMIT_QP_VIPCZ_BILL_ADD
        {
            // The result covers adding only; this getter consults no edit or delete key.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_QP_VIPCZ_BILL_ADD); }
        }

        ///往来账目账户余额汇总表查询 
        public static bool LIMIT_ACCOUNTBALANCESUM_QUERY
        {
            // The ACCOUNTBALANCESUM group is named without the CROSSACCOUNT prefix, but it is
            // still three separate keys for query, print and export.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ACCOUNTBALANCESUM_QUERY); }
        }

        ///往来账目账户余额汇总表打印 
        public static bool LIMIT_ACCOUNTBALANCESUM_PRINT
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ACCOUNTBALANCESUM_PRINT); }
        }

        ///往来账目账户余额汇总表导出 
        public static bool LIMIT_ACCOUNTBALANCESUM_EXPORT
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ACCOUNTBALANCESUM_EXPORT); }
        }

        ///审核简版查看往来单位 
        public static bool LIMIT_AUDITING_BILL_BTYPE
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_AUDITING_BILL_BTYPE); }
        }

        ///充值销售模版管理权限 
        public static bool LIMIT_SALEUSE_PRODUCTTEMP
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SALEUSE_PRODUCTTEMP); }
        }

        ///单据库存分配对话框库存 
        public static bool LIMIT_BILLHELP_STOCKDISTRIBUTING_STOCK
        {
            // LIMIT_BILLHELP_STOCKDISTRIBUTING_STOCK and LIMIT_BILLHELP_STOCKDISTRIBUTING_CK
            // further down read different members; the shared prefix does not tie them together.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BILLHELP_STOCKDISTRIBUTING_STOCK); }
        }

        ///系统设置--基本信息-货品-查看用户 
        public static bool LIMIT_SYSTEM_PTYPEUSER_CHECK
        {
            // Seven CHECK keys start here, one per kind of basic record. Each is its own GetValue
            // call, so a caller checking several kinds reads several properties.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SYSTEM_PTYPEUSER_CHECK); }
        }

        ///系统设置--基本信息-职员-查看用户 
        public static bool LIMIT_SYSTEM_ETYPEUSER_CHECK
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SYSTEM_ETYPEUSER_CHECK); }
        }

        ///系统设置--基本信息-往来单位-查看用户 
        public static bool LIMIT_SYSTEM_BTYPEUSER_CHECK
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SYSTEM_BTYPEUSER_CHECK); }
        }

        ///系统设置--基本信息-销售区域-查看用户 
        public static bool LIMIT_SYSTEM_STYPEUSER_CHECK
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SYSTEM_STYPEUSER_CHECK); }
        }

        ///系统设置--基本信息-区域分组-查看用户 
        public static bool LIMIT_SYSTEM_AREATYPEUSER_CHECK
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SYSTEM_AREATYPEUSER_CHECK); }
        }

        ///系统设置--基本信息-库房-查看用户 
        public static bool LIMIT_SYSTEM_STOCKUSER_CHECK
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SYSTEM_STOCKUSER_CHECK); }
        }

        ///系统设置--基本信息-部门-查看用户 
        public static bool LIMIT_SYSTEM_DTYPEUSER_CHECK
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SYSTEM_DTYPEUSER_CHECK); }
        }

        ///销售装车单是否可以修改 
        public static bool LIMIT_SALELOADORDER_CANMODIFY
        {
            // Sale and buy load orders each have their own CANMODIFY key; the result is a plain
            // bool for that one kind of order.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SALELOADORDER_CANMODIFY); }
        }

        ///购进装车单是否可以修改 
        public static bool LIMIT_BUYLOADORDER_CANMODIFY
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BUYLOADORDER_CANMODIFY); }
        }

        ///用户设置--资料权限，卡类型设置 
        public static bool LIMIT_USERCONFIG_MULLEVERLIMTSET
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_USERCONFIG_MULLEVERLIMTSET); }
        }

        ///会员权限-会员批发单批量权限 
        public static bool LIMIT_MEMBERSHIP_BATCHSTOREDBILL
        {
            // The base BATCHSTOREDBILL key and its seven suffixed variants, PASS, ACCESS, PRINT,
            // EXPORT, MODIFY, VIEW and DEL, are separate. This class does not require the base key
            // to be true before a variant can be.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_MEMBERSHIP_BATCHSTOREDBILL); }
        }

        ///会员权限-会员批发单批量审核功能 
        public static bool LIMIT_MEMBERSHIP_BATCHSTOREDBILL_PASS
        {
            // PASS is read without consulting the base BATCHSTOREDBILL key, so this can be true
            // while the base is false.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_MEMBERSHIP_BATCHSTOREDBILL_PASS); }
        }

        ///会员权限-会员批发单批量过账功能 
        public static bool LIMIT_MEMBERSHIP_BATCHSTOREDBILL_ACCESS
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_MEMBERSHIP_BATCHSTOREDBILL_ACCESS); }
        }

        ///会员权限-会员批发单批量打印功能 
        public static bool LIMIT_MEMBERSHIP_BATCHSTOREDBILL_PRINT
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_MEMBERSHIP_BATCHSTOREDBILL_PRINT); }
        }

        ///会员权限-会员批发单批量导出功能 
        public static bool LIMIT_MEMBERSHIP_BATCHSTOREDBILL_EXPORT
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_MEMBERSHIP_BATCHSTOREDBILL_EXPORT); }
        }

        ///会员权限-会员批发单批量修改功能 
        public static bool LIMIT_MEMBERSHIP_BATCHSTOREDBILL_MODIFY
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_MEMBERSHIP_BATCHSTOREDBILL_MODIFY); }
        }

        ///会员权限-会员批发单批量查看功能 
        public static bool LIMIT_MEMBERSHIP_BATCHSTOREDBILL_VIEW
        {
            // VIEW is read on its own, so a caller may see MODIFY true while VIEW is false; any
            // such combination is left to GetValue.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_MEMBERSHIP_BATCHSTOREDBILL_VIEW); }
        }

        ///会员权限-会员批发单批量删除功能 
        public static bool LIMIT_MEMBERSHIP_BATCHSTOREDBILL_DEL
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_MEMBERSHIP_BATCHSTOREDBILL_DEL); }
        }

        ///会员类型-多级权限查询 
        public static bool LIMIT_ATYPE_MULLEVEL_QUERY
        {
            // The three ATYPE multi-level keys, QUERY, ADD and DEL, are each read alone; adding
            // does not depend on the query key here.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ATYPE_MULLEVEL_QUERY); }
        }

        ///会员类型-多级权限新增 
        public static bool LIMIT_ATYPE_MULLEVEL_ADD
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ATYPE_MULLEVEL_ADD); }
        }

        ///会员类型-多级权限删除 
        public static bool LIMIT_ATYPE_MULLEVEL_DEL
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ATYPE_MULLEVEL_DEL); }
        }

        ///商品条码通用版打印导出权限 
        public static bool LIMIT_BARCODES_PRINT_EXPORT
        {
            // BARCODES and BARCODEM are two distinct key groups, each with PRINT and EXPORT; a
            // caller reads the group it needs.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BARCODES_PRINT_EXPORT); }
        }

        ///商品条码通用版打印打印权限 
        public static bool LIMIT_BARCODES_PRINT_PRINT
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BARCODES_PRINT_PRINT); }
        }

        ///商品条码企业版导出权限 
        public static bool LIMIT_BARCODEM_PRINT_EXPORT
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BARCODEM_PRINT_EXPORT); }
        }

        ///商品条码企业版打印权限 
        public static bool LIMIT_BARCODEM_PRINT_PRINT
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BARCODEM_PRINT_PRINT); }
        }

        ///往来账目-账簿明细查询 
        public static bool LIMIT_AC_AUXILIARYDETAILS_QUERY
        {
            // The AC_AUXILIARYDETAILS group has its own QUERY, PRINT and EXPORT keys, separate
            // from the CROSSACCOUNT ones.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_AC_AUXILIARYDETAILS_QUERY); }
        }

        ///往来账目-账簿明细打印 
        public static bool LIMIT_AC_AUXILIARYDETAILS_PRINT
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_AC_AUXILIARYDETAILS_PRINT); }
        }

        ///往来账目-账簿明细导出 
        public static bool LIMIT_AC_AUXILIARYDETAILS_EXPORT
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_AC_AUXILIARYDETAILS_EXPORT); }
        }

        ///会员余额负数充值限制权限 
        public static bool LIMIT_MEMBERSHIP_UNRECHARGENEGATIVE
        {
            // A single key with no variants; its bool comes straight from GetValue.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_MEMBERSHIP_UNRECHARGENEGATIVE); }
        }

        ///打包统计-数量明细查询 
        public static bool LIMIT_PACKAGESTAT_DETAIL_QUERY
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_PACKAGESTAT_DETAIL_QUERY); }
        }

        ///打包统计-数量明细打印 
        public static bool LIMIT_PACKAGESTAT_DETAIL_PRINT
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_PACKAGESTAT_DETAIL_PRINT); }
        }

        ///打包统计-数量明细导出 
        public static bool LIMIT_PACKAGESTAT_DETAIL_EXPORT
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_PACKAGESTAT_DETAIL_EXPORT); }
        }

        ///单据流程中心月修改天权限 
        public static bool LIMIT_BILLCENTER_MONTHMODIFYDAY
        {
            // Returns a bool only; this property carries no count or range, just the bool GetValue
            // returns for the key.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BILLCENTER_MONTHMODIFYDAY); }
        }

        ///单据流程中心单据中心我的审核已审核查询功能权限
        public static bool LIMIT_BILLCENTER_MYAUDITEDLIST_QUERY
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BILLCENTER_MYAUDITEDLIST_QUERY); }
        }

        ///新增期初单据部门在指定范围内的部门 
        public static bool LIMIT_BASE_INIBILLADDDEPETYPE
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BASE_INIBILLADDDEPETYPE); }
        }

        /// <summary>
        /// Declared with no description comment. Its name is kept exactly as written, and the
        /// getter passes the OperatorLimit member spelled the same way.
        /// </summary>
        public static bool LIMIT_BASE_ALLACCOUNTL_BACTHSET
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BASE_ALLACCOUNTL_BACTHSET); }
        }

        ///批量设置历史核算记录基本信息(红蓝字档案) 
        public static bool LIMIT_BASE_ALLACALLSL_SET
        {
            // LIMIT_BASE_ALLACALLSL_SET and LIMIT_BASE_ACCOUNTCATEGORYLIMIT_SET are read
            // independently of the batch-set key above.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BASE_ALLACALLSL_SET); }
        }

        ///批量设置历史核算记录大类大类科目 
        public static bool LIMIT_BASE_ACCOUNTCATEGORYLIMIT_SET
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BASE_ACCOUNTCATEGORYLIMIT_SET); }
        }

        ///单据库存分配的方案 
        public static bool LIMIT_BILLHELP_STOCKDISTRIBUTING_CK
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BILLHELP_STOCKDISTRIBUTING_CK); }
        }

        /// <summary>
        /// The two batch-delete keys for PTYPE and BTYPE have no description comment; each is a
        /// separate GetValue call on its own member.
        /// </summary>
        public static bool LIMIT_SYSMENU_BATCHDELPTYPE
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SYSMENU_BATCHDELPTYPE); }
        }

        /// <summary>
        /// Independent of LIMIT_SYSMENU_BATCHDELPTYPE directly above; a true result for one tells
        /// nothing about the other.
        /// </summary>
        public static bool LIMIT_SYSMENU_BATCHDELBTYPE
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SYSMENU_BATCHDELBTYPE); }
        }

        //右边菜单扩展限制
        /// <summary>
        /// 销售模版-测试进销税率权限 
        /// </summary>
        public static bool LIMIT_EXPANSION_PTYPE_BUYTAXRATE
        {
            // BUYTAXRATE and SALETAXRATE carry the same summary text yet pass different
            // OperatorLimit members, so their results can differ.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_EXPANSION_PTYPE_BUYTAXRATE); }
        }
        /// <summary>
        ///  销售模版-测试进销税率权限
        /// </summary>
        public static bool LIMIT_EXPANSION_PTYPE_SALETAXRATE
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_EXPANSION_PTYPE_SALETAXRATE); }
        }


        /// <summary>
        /// The DENOMINATED group below is a run of independent keys, each read by its own getter.
        /// TELEPHPONE1, TELEPHPONE2 and TELEPHPONE3 are three keys, not one shared check.
        /// </summary>
        public static bool LIMIT_EXPANSION_DENOMINATED_TELEPHPONE1
        {
            // Reading this property and then LIMIT_EXPANSION_DENOMINATED_TELEPHPONE2 makes two
            // GetValue calls with two different keys.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_EXPANSION_DENOMINATED_TELEPHPONE1); }
        }

        public static bool LIMIT_EXPANSION_DENOMINATED_TELEPHPONE2
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_EXPANSION_DENOMINATED_TELEPHPONE2); }
        }

        public static bool LIMIT_EXPANSION_DENOMINATED_TELEPHPONE3
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_EXPANSION_DENOMINATED_TELEPHPONE3); }
        }

        /// <summary>
        /// ADDRESS, ZIPCODE, WEBSITE and EMAIL each read their own key; none falls back to another
        /// when GetValue returns false.
        /// </summary>
        public static bool LIMIT_EXPANSION_DENOMINATED_ADDRESS
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_EXPANSION_DENOMINATED_ADDRESS); }
        }

        public static bool LIMIT_EXPANSION_DENOMINATED_ZIPCODE
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_EXPANSION_DENOMINATED_ZIPCODE); }
        }

        public static bool LIMIT_EXPANSION_DENOMINATED_WEBSITE
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_EXPANSION_DENOMINATED_WEBSITE); }
        }

        public static bool LIMIT_EXPANSION_DENOMINATED_EMAIL
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_EXPANSION_DENOMINATED_EMAIL); }
        }
        public static bool LIMIT_EXPANSION_DENOMINATED_FAX
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_EXPANSION_DENOMINATED_FAX); }
        }

        /// <summary>
        /// AREA and TARIFF are separate keys; neither getter consults the other.
        /// </summary>
        public static bool LIMIT_EXPANSION_DENOMINATED_AREA
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_EXPANSION_DENOMINATED_AREA); }
        }

        public static bool LIMIT_EXPANSION_DENOMINATED_TARIFF
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_EXPANSION_DENOMINATED_TARIFF); }
        }

        /// <summary>
        /// ACCOUNTNAME, OPENBANK and ACCOUNTID are three keys read one at a time, so a caller
        /// gating all three needs three reads.
        /// </summary>
        public static bool LIMIT_EXPANSION_DENOMINATED_ACCOUNTNAME
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_EXPANSION_DENOMINATED_ACCOUNTNAME); }
        }

        public static bool LIMIT_EXPANSION_DENOMINATED_OPENBANK
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_EXPANSION_DENOMINATED_OPENBANK); }
        }

        public static bool LIMIT_EXPANSION_DENOMINATED_ACCOUNTID
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_EXPANSION_DENOMINATED_ACCOUNTID); }
        }

        /// <summary>
        /// The LINKMAN1 set (LINKMAN1, LINK1TELPHONE, LINK1MOBYPHONE) and the LINKMAN2 set are six
        /// independent keys, so the second set's results are not implied by the first's.
        /// </summary>
        public static bool LIMIT_EXPANSION_DENOMINATED_LINKMAN1
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_EXPANSION_DENOMINATED_LINKMAN1); }
        }

        public static bool LIMIT_EXPANSION_DENOMINATED_LINK1TELPHONE
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_EXPANSION_DENOMINATED_LINK1TELPHONE); }
        }

        public static bool LIMIT_EXPANSION_DENOMINATED_LINK1MOBYPHONE
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_EXPANSION_DENOMINATED_LINK1MOBYPHONE); }
        }

        public static bool LIMIT_EXPANSION_DENOMINATED_LINKMAN2
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_EXPANSION_DENOMINATED_LINKMAN2); }
        }

        public static bool LIMIT_EXPANSION_DENOMINATED_LINK2TELPHONE
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_EXPANSION_DENOMINATED_LINK2TELPHONE); }
        }

        public static bool LIMIT_EXPANSION_DENOMINATED_LINK2MOBYPHONE
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_EXPANSION_DENOMINATED_LINK2MOBYPHONE); }
        }

        /// <summary>
        /// PYCODE and COMMENT are single keys with no print or export variants in this group.
        /// </summary>
        public static bool LIMIT_EXPANSION_DENOMINATED_PYCODE
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_EXPANSION_DENOMINATED_PYCODE); }
        }

        public static bool LIMIT_EXPANSION_DENOMINATED_COMMENT
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_EXPANSION_DENOMINATED_COMMENT); }
        }

        /// <summary>
        /// ARLIMIT and APLIMIT are two keys that differ by one letter. Each getter names its own
        /// member, so swapping the member names would check the other key without any compile
        /// error.
        /// </summary>
        public static bool LIMIT_EXPANSION_DENOMINATED_ARLIMIT
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_EXPANSION_DENOMINATED_ARLIMIT); }
        }

        public static bool LIMIT_EXPANSION_DENOMINATED_APLIMIT
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_EXPANSION_DENOMINATED_APLIMIT); }
        }

        /// <summary>
        /// SALEDISCOUNT and BUYDISCOUNT follow the same split: separate keys, separate GetValue
        /// calls.
        /// </summary>
        public static bool LIMIT_EXPANSION_DENOMINATED_SALEDISCOUNT
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_EXPANSION_DENOMINATED_SALEDISCOUNT); }
        }

        public static bool LIMIT_EXPANSION_DENOMINATED_BUYDISCOUNT
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_EXPANSION_DENOMINATED_BUYDISCOUNT); }
        }

        /// <summary>
        /// ETYPEID closes the DENOMINATED run; like the rest, it returns GetValue's bool without
        /// change.
        /// </summary>
        public static bool LIMIT_EXPANSION_DENOMINATED_ETYPEID
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_EXPANSION_DENOMINATED_ETYPEID); }
        }



        ///简便销售修改价格权限 
        public static bool LIMIT_SALEREPORT_PRICEMODIFY
        {
            // The sale report price keys PRICEMODIFY and STYPEPRICEMODIFY are distinct; a true
            // result for one does not carry over to the other through this class.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SALEREPORT_PRICEMODIFY); }
        }

        ///销售统计区域售价权限 
        public static bool LIMIT_SALEREPORT_STYPEPRICEMODIFY
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SALEREPORT_STYPEPRICEMODIFY); }
        }

        ///现金流量表查询权限 
        public static bool LIMIT_ACREPORT_CASHFLOW
        {
            // The cash flow report has a base key plus PRINT and EXPORT variants; the variant
            // getters do not check the base key.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ACREPORT_CASHFLOW); }
        }

        ///现金流量表打印权限 
        public static bool LIMIT_ACREPORT_CASHFLOW_PRINT
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ACREPORT_CASHFLOW_PRINT); }
        }

        ///现金流量表导出权限 
        public static bool LIMIT_ACREPORT_CASHFLOW_EXPORT
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ACREPORT_CASHFLOW_EXPORT); }
        }

        ///销售区域售价引出引入权限 
        public static bool LIMIT_SALEREPORT_STYPEPRICEEXPORTIN
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SALEREPORT_STYPEPRICEEXPORTIN); }
        }

        ///库存管理单据借货单过账权限 
        public static bool LIMIT_STOCKBILL_LEND_PASS
        {
            // Each of the four stock bills here, LEND, BORROW, LENDBACK and BORROWBACK, has a PASS
            // and a LOAD key, eight in all; none is derived from another.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_STOCKBILL_LEND_PASS); }
        }

        ///库存管理单据借货单装车权限 
        public static bool LIMIT_STOCKBILL_LEND_LOAD
        {
            // LOAD for lending is a separate key from PASS for lending directly above.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_STOCKBILL_LEND_LOAD); }
        }

        ///库存管理单据借入单过账权限 
        public static bool LIMIT_STOCKBILL_BORROW_PASS
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_STOCKBILL_BORROW_PASS); }
        }

        ///库存管理单据借入单装车权限 
        public static bool LIMIT_STOCKBILL_BORROW_LOAD
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_STOCKBILL_BORROW_LOAD); }
        }

        ///库存管理单据还货单过账权限 
        public static bool LIMIT_STOCKBILL_LENDBACK_PASS
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_STOCKBILL_LENDBACK_PASS); }
        }

        ///库存管理单据还货单装车权限 
        public static bool LIMIT_STOCKBILL_LENDBACK_LOAD
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_STOCKBILL_LENDBACK_LOAD); }
        }

        ///库存管理单据还入单过账权限 
        public static bool LIMIT_STOCKBILL_BORROWBACK_PASS
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_STOCKBILL_BORROWBACK_PASS); }
        }

        ///库存管理单据还入单装车权限 
        public static bool LIMIT_STOCKBILL_BORROWBACK_LOAD
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_STOCKBILL_BORROWBACK_LOAD); }
        }

        ///借入结余品种统计表查询权限 
        public static bool LIMIT_STOCKREPORT_BORROWLESSPTYPESUMMARYLIST
        {
            // The BORROWLESSPTYPESUMMARYLIST keys follow the report pattern: the base key plus
            // PRINT and EXPORT, each read alone.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_STOCKREPORT_BORROWLESSPTYPESUMMARYLIST); }
        }

        ///借入结余品种统计表打印权限 
        public static bool LIMIT_STOCKREPORT_BORROWLESSPTYPESUMMARYLIST_PRINT
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_STOCKREPORT_BORROWLESSPTYPESUMMARYLIST_PRINT); }
        }

        ///借入结余品种统计表导出权限 
        public static bool LIMIT_STOCKREPORT_BORROWLESSPTYPESUMMARYLIST_EXPORT
        {
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_STOCKREPORT_BORROWLESSPTYPESUMMARYLIST_EXPORT); }
        }

        ///报损领料允许刷新成本 
        public static bool LIMIT_LOSTGETBILL_ALLOWREFRESHPRICE
        {
            // A single bool read on each access; nothing here remembers a previous answer.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_LOSTGETBILL_ALLOWREFRESHPRICE); }
        }

        ///往来账目-事务设置-授信档案批量引出引入 
        public static bool LIMIT_CONTANTSOT_CREDITBATCHINEXPORT
        {
            // Read fresh on every access, like every other property in this class.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_CONTANTSOT_CREDITBATCHINEXPORT); }
        }

        ///价格跟踪查询界面复制价格跟踪卡权限 
        public static bool LIMIT_SALEOT_COPYPRICETRACK
        {
            // The last key in the class follows the same shape: one static getter, one GetValue
            // call, no stored state.
            get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SALEOT_COPYPRICETRACK); }
        }
    }
}
