/*
 * Exposes the current operator's rights for finance bills, vouchers, fixed assets, membership
 * bills, reports and incentive schemes as read-only static bool properties on the partial Limit
 * class. Each getter passes one OperatorLimit key, always the member with the same name as the
 * property, to GetValue and returns its answer unchanged. GetValue is therefore the only place in
 * this file where a right is decided. The file declares no fields and keeps no state. Because the
 * properties are computed on every read, callers see whatever GetValue reports at that moment, and
 * the file imposes no call order.
 */
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;
using Carpa.Silverlight.Framework;

namespace CarpaClient
{
    /// <summary>
    /// 系统权限
    /// </summary>
    public partial class Limit : IClientCacheConsumer
    {
        #region 权限属性

        /// <summary>
        /// 收款转负-查询
        /// </summary>
        public static bool LIMIT_PAY_REDUCE_QUERY
        {
            // Reads the query right for the LIMIT_PAY_REDUCE keys. Like every getter in this file
            // it has no backing field, so the value is fetched again on each access. A caller that
            // stores the bool keeps only a snapshot of that moment.
            get
            {
                // Nothing here combines or defaults the result. GetValue's bool is returned as is,
                // so any fallback for a key it cannot answer is GetValue's behaviour, not this
                // property's.
                return GetValue(OperatorLimit.LIMIT_PAY_REDUCE_QUERY);
            }
        }

        /// <summary>
        /// 收款转负-删除
        /// </summary>
        public static bool LIMIT_PAY_REDUCE_DEL
        {
            // The property is static and get-only. Callers test Limit.LIMIT_PAY_REDUCE_DEL without
            // an instance, and assigning to it does not compile, so the right can only change
            // through whatever GetValue consults.
            get
            {
                // The delete key is separate from the query key above, so a true query result says
                // nothing about this one. Each is looked up independently.
                return GetValue(OperatorLimit.LIMIT_PAY_REDUCE_DEL);
            }
        }


        /// <summary>
        /// 批发收款-编辑
        /// </summary>
        public static bool LIMIT_GATHERING_EDIT
        {
            // Starts the first edit/query/delete trio. The three rights are three distinct
            // OperatorLimit keys, and nothing in these getters ties them together. If holding edit
            // should imply query, that link would have to come from GetValue or from the caller.
            get
            {
                // Passes OperatorLimit.LIMIT_GATHERING_EDIT, which is matched by member name, not
                // by the description above. Renaming the property without renaming the key leaves
                // the same right being read.
                return GetValue(OperatorLimit.LIMIT_GATHERING_EDIT);
            }
        }

        /// <summary>
        /// 批发收款-查询
        /// </summary>
        public static bool LIMIT_GATHERING_QUERY
        {
            // The query right of the same trio. A screen that lists these bills would check this
            // property, and edit or delete would each need their own check.
            get
            {
                return GetValue(OperatorLimit.LIMIT_GATHERING_QUERY);
            }
        }

        /// <summary>
        /// 批发收款-删除
        /// </summary>
        public static bool LIMIT_GATHERING_DEL
        {
            // Delete right for the LIMIT_GATHERING keys, read on every access. Checking it just
            // before a delete reflects the current answer rather than one captured when a screen
            // opened.
            get
            {
                return GetValue(OperatorLimit.LIMIT_GATHERING_DEL);
            }
        }

        /// <summary>
        /// 批发预收-编辑
        /// </summary>
        public static bool LIMIT_PREGATHER_EDIT
        {
            // The LIMIT_PREGATHER trio follows the same three-key pattern as LIMIT_GATHERING but
            // uses its own keys. A right granted for one never shows up through the other's
            // properties.
            get
            {
                return GetValue(OperatorLimit.LIMIT_PREGATHER_EDIT);
            }
        }

        /// <summary>
        /// 批发预收-查询
        /// </summary>
        public static bool LIMIT_PREGATHER_QUERY
        {
            get
            {
                // Same shape as the getters above: one key in, one bool out, with no extra logic.
                // Two call sites that read this property at the same moment get the same answer.
                return GetValue(OperatorLimit.LIMIT_PREGATHER_QUERY);
            }
        }

        /// <summary>
        /// 批发预收-删除
        /// </summary>
        public static bool LIMIT_PREGATHER_DEL
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_PREGATHER_DEL);
            }
        }

        /// <summary>
        /// 批发付款-编辑
        /// </summary>
        public static bool LIMIT_PAY_EDIT
        {
            // Opens the LIMIT_PAY trio. Its keys are distinct from LIMIT_PAY_REDUCE_QUERY and
            // LIMIT_PAY_REDUCE_DEL even though the names share a prefix, so checking
            // LIMIT_PAY_QUERY does not cover the reduce variant.
            get
            {
                return GetValue(OperatorLimit.LIMIT_PAY_EDIT);
            }
        }

        /// <summary>
        /// 批发付款-查询
        /// </summary>
        public static bool LIMIT_PAY_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_PAY_QUERY);
            }
        }

        /// <summary>
        /// 批发付款-删除
        /// </summary>
        public static bool LIMIT_PAY_DEL
        {
            // Delete right for LIMIT_PAY. The getter just returns GetValue's answer, so it adds no
            // cost or side effect of its own on top of that call.
            get
            {
                return GetValue(OperatorLimit.LIMIT_PAY_DEL);
            }
        }

        /// <summary>
        /// 批发预付-编辑
        /// </summary>
        public static bool LIMIT_PREPAY_EDIT
        {
            // The LIMIT_PREPAY trio mirrors LIMIT_PREGATHER on the paying side, again with three
            // keys of its own.
            get
            {
                return GetValue(OperatorLimit.LIMIT_PREPAY_EDIT);
            }
        }

        /// <summary>
        /// 批发预付-查询
        /// </summary>
        public static bool LIMIT_PREPAY_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_PREPAY_QUERY);
            }
        }

        /// <summary>
        /// 批发预付-删除
        /// </summary>
        public static bool LIMIT_PREPAY_DEL
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_PREPAY_DEL);
            }
        }

        /// <summary>
        /// 费用预提-编辑
        /// </summary>
        public static bool LIMIT_ADVANTAGE_EDIT
        {
            // Begins the LIMIT_ADVANTAGE trio. The LIMIT_ADVANTAGE_GET_VCH trio that follows has
            // separate keys, so code handling both kinds of bill must test both sets.
            get
            {
                return GetValue(OperatorLimit.LIMIT_ADVANTAGE_EDIT);
            }
        }

        /// <summary>
        /// 费用预提-查询
        /// </summary>
        public static bool LIMIT_ADVANTAGE_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ADVANTAGE_QUERY);
            }
        }

        /// <summary>
        /// 费用预提-删除
        /// </summary>
        public static bool LIMIT_ADVANTAGE_DEL
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ADVANTAGE_DEL);
            }
        }

        /// <summary>
        /// 费用预提冲冻-编辑
        /// </summary>
        public static bool LIMIT_ADVANTAGE_GET_VCH_EDIT
        {
            // First of the LIMIT_ADVANTAGE_GET_VCH keys. Because the property name and key name
            // match exactly, searching for the OperatorLimit member finds this single property.
            get
            {
                return GetValue(OperatorLimit.LIMIT_ADVANTAGE_GET_VCH_EDIT);
            }
        }

        /// <summary>
        /// 费用预提冲冻-查询
        /// </summary>
        public static bool LIMIT_ADVANTAGE_GET_VCH_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ADVANTAGE_GET_VCH_QUERY);
            }
        }

        /// <summary>
        /// 费用预提冲冻-删除
        /// </summary>
        public static bool LIMIT_ADVANTAGE_GET_VCH_DEL
        {
            get
            {
                // Delete right for the LIMIT_ADVANTAGE_GET_VCH keys. As with every property here,
                // a false result may be the real answer or whatever GetValue returns for a key it
                // cannot resolve; this getter cannot tell the two apart.
                return GetValue(OperatorLimit.LIMIT_ADVANTAGE_GET_VCH_DEL);
            }
        }

        /// <summary>
        /// 商品调价-编辑
        /// </summary>
        public static bool LIMIT_PRICEPROTECT_EDIT
        {
            // The LIMIT_PRICEPROTECT trio. The LIMIT_PRICEPROTECT_GET trio below is keyed
            // separately, mirroring the LIMIT_ADVANTAGE and LIMIT_ADVANTAGE_GET_VCH split.
            get
            {
                return GetValue(OperatorLimit.LIMIT_PRICEPROTECT_EDIT);
            }
        }

        /// <summary>
        /// 商品调价-查询
        /// </summary>
        public static bool LIMIT_PRICEPROTECT_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_PRICEPROTECT_QUERY);
            }
        }

        /// <summary>
        /// 商品调价-删除
        /// </summary>
        public static bool LIMIT_PRICEPROTECT_DEL
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_PRICEPROTECT_DEL);
            }
        }

        /// <summary>
        /// 商品调价冲冻-编辑
        /// </summary>
        public static bool LIMIT_PRICEPROTECT_GET_EDIT
        {
            // Edit right for the LIMIT_PRICEPROTECT_GET keys. It is independent of
            // LIMIT_PRICEPROTECT_EDIT, so the two can return different answers.
            get
            {
                return GetValue(OperatorLimit.LIMIT_PRICEPROTECT_GET_EDIT);
            }
        }

        /// <summary>
        /// 商品调价冲冻-查询
        /// </summary>
        public static bool LIMIT_PRICEPROTECT_GET_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_PRICEPROTECT_GET_QUERY);
            }
        }

        /// <summary>
        /// 商品调价冲冻-删除
        /// </summary>
        public static bool LIMIT_PRICEPROTECT_GET_DEL
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_PRICEPROTECT_GET_DEL);
            }
        }

        /// <summary>
        /// 费用开支-编辑
        /// </summary>
        public static bool LIMIT_EXPENSE_EDIT
        {
            // The LIMIT_EXPENSE trio. Two more trios, LIMIT_EXPENSE_HAPPEN_VCHTYPE and
            // LIMIT_EXPENSE_ALLOCATE_VCHTYPE, share the prefix but use their own keys. A check on
            // LIMIT_EXPENSE_EDIT never reads either of them.
            get
            {
                return GetValue(OperatorLimit.LIMIT_EXPENSE_EDIT);
            }
        }

        /// <summary>
        /// 费用开支-查询
        /// </summary>
        public static bool LIMIT_EXPENSE_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_EXPENSE_QUERY);
            }
        }

        /// <summary>
        /// 费用开支-删除
        /// </summary>
        public static bool LIMIT_EXPENSE_DEL
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_EXPENSE_DEL);
            }
        }

        /// <summary>
        /// 直接开支-编辑
        /// </summary>
        public static bool LIMIT_CASH_EXPENSE_EDIT
        {
            // The LIMIT_CASH_EXPENSE keys are separate from the LIMIT_EXPENSE keys. Code that
            // serves both kinds of expense bill must choose the matching property for each.
            get
            {
                return GetValue(OperatorLimit.LIMIT_CASH_EXPENSE_EDIT);
            }
        }

        /// <summary>
        /// 直接开支-查询
        /// </summary>
        public static bool LIMIT_CASH_EXPENSE_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_CASH_EXPENSE_QUERY);
            }
        }

        /// <summary>
        /// 直接开支-删除
        /// </summary>
        public static bool LIMIT_CASH_EXPENSE_DEL
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_CASH_EXPENSE_DEL);
            }
        }

        /// <summary>
        /// 钱款调拨-编辑
        /// </summary>
        public static bool LIMIT_MONEY_CHANGE_EDIT
        {
            // The LIMIT_MONEY_CHANGE trio. Its delete right below is the one to test before
            // removing such a bill; edit does not stand in for it.
            get
            {
                return GetValue(OperatorLimit.LIMIT_MONEY_CHANGE_EDIT);
            }
        }

        /// <summary>
        /// 钱款调拨-查询
        /// </summary>
        public static bool LIMIT_MONEY_CHANGE_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_MONEY_CHANGE_QUERY);
            }
        }

        /// <summary>
        /// 钱款调拨-删除
        /// </summary>
        public static bool LIMIT_MONEY_CHANGE_DEL
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_MONEY_CHANGE_DEL);
            }
        }

        /// <summary>
        /// 其他收入-编辑
        /// </summary>
        public static bool LIMIT_OTHER_INCOME_EDIT
        {
            // The LIMIT_OTHER_INCOME trio follows the same edit/query/delete pattern, with one key
            // per action.
            get
            {
                return GetValue(OperatorLimit.LIMIT_OTHER_INCOME_EDIT);
            }
        }

        /// <summary>
        /// 其他收入-查询
        /// </summary>
        public static bool LIMIT_OTHER_INCOME_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_OTHER_INCOME_QUERY);
            }
        }

        /// <summary>
        /// 其他收入-删除
        /// </summary>
        public static bool LIMIT_OTHER_INCOME_DEL
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_OTHER_INCOME_DEL);
            }
        }

        /// <summary>
        /// 费用开支-发生时间-编辑
        /// </summary>
        public static bool LIMIT_EXPENSE_HAPPEN_VCHTYPE_EDIT
        {
            // First of the LIMIT_EXPENSE_HAPPEN_VCHTYPE keys. Together with the
            // LIMIT_EXPENSE_ALLOCATE_VCHTYPE trio below, that makes three independent trios for
            // the expense bill family.
            get
            {
                return GetValue(OperatorLimit.LIMIT_EXPENSE_HAPPEN_VCHTYPE_EDIT);
            }
        }

        /// <summary>
        /// 费用开支-发生时间-查询
        /// </summary>
        public static bool LIMIT_EXPENSE_HAPPEN_VCHTYPE_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_EXPENSE_HAPPEN_VCHTYPE_QUERY);
            }
        }

        /// <summary>
        /// 费用开支-发生时间-删除
        /// </summary>
        public static bool LIMIT_EXPENSE_HAPPEN_VCHTYPE_DEL
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_EXPENSE_HAPPEN_VCHTYPE_DEL);
            }
        }

        /// <summary>
        /// 费用开支-归属期间-编辑
        /// </summary>
        public static bool LIMIT_EXPENSE_ALLOCATE_VCHTYPE_EDIT
        {
            // Edit right for LIMIT_EXPENSE_ALLOCATE_VCHTYPE. It can differ from both
            // LIMIT_EXPENSE_EDIT and LIMIT_EXPENSE_HAPPEN_VCHTYPE_EDIT, because each reads its own
            // key.
            get
            {
                return GetValue(OperatorLimit.LIMIT_EXPENSE_ALLOCATE_VCHTYPE_EDIT);
            }
        }

        /// <summary>
        /// 费用开支-归属期间-查询
        /// </summary>
        public static bool LIMIT_EXPENSE_ALLOCATE_VCHTYPE_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_EXPENSE_ALLOCATE_VCHTYPE_QUERY);
            }
        }

        /// <summary>
        /// 费用开支-归属期间-删除
        /// </summary>
        public static bool LIMIT_EXPENSE_ALLOCATE_VCHTYPE_DEL
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_EXPENSE_ALLOCATE_VCHTYPE_DEL);
            }
        }

        /// <summary>
        /// 固定资产购置-编辑
        /// </summary>
        public static bool LIMIT_FIXED_BUY_VCHTYPE_EDIT
        {
            // From here the getters use the single-line accessor form. The behaviour is identical
            // to the block form above: one GetValue call per read, with no field.
            get { return GetValue(OperatorLimit.LIMIT_FIXED_BUY_VCHTYPE_EDIT); }
        }

        /// <summary>
        /// 固定资产购置-查询
        /// </summary>
        public static bool LIMIT_FIXED_BUY_VCHTYPE_QUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_BUY_VCHTYPE_QUERY); }
        }

        /// <summary>
        /// 固定资产购置-删除
        /// </summary>
        public static bool LIMIT_FIXED_BUY_VCHTYPE_DEL
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_BUY_VCHTYPE_DEL); }
        }


        /// <summary>
        /// 固定资产售出-编辑
        /// </summary>
        public static bool LIMIT_FIXED_SALE_VCHTYPE_EDIT
        {
            // The LIMIT_FIXED_SALE_VCHTYPE trio, parallel to LIMIT_FIXED_BUY_VCHTYPE above and
            // LIMIT_FIXED_DEPRECIATION_VCHTYPE below. Each fixed-asset bill kind has its own three
            // keys.
            get { return GetValue(OperatorLimit.LIMIT_FIXED_SALE_VCHTYPE_EDIT); }
        }

        /// <summary>
        /// 固定资产售出-查询
        /// </summary>
        public static bool LIMIT_FIXED_SALE_VCHTYPE_QUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_SALE_VCHTYPE_QUERY); }
        }

        /// <summary>
        /// 固定资产售出-删除
        /// </summary>
        public static bool LIMIT_FIXED_SALE_VCHTYPE_DEL
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_SALE_VCHTYPE_DEL); }
        }


        /// <summary>
        /// 固定资产折旧-编辑
        /// </summary>
        public static bool LIMIT_FIXED_DEPRECIATION_VCHTYPE_EDIT
        {
            // The LIMIT_FIXED_DEPRECIATION_VCHTYPE keys are distinct from the
            // LIMIT_FIXED_DEPRECIATIONBILL keys further down. The two sets are not interchangeable
            // even though both carry depreciation names.
            get { return GetValue(OperatorLimit.LIMIT_FIXED_DEPRECIATION_VCHTYPE_EDIT); }
        }

        /// <summary>
        /// 固定资产折旧-查询
        /// </summary>
        public static bool LIMIT_FIXED_DEPRECIATION_VCHTYPE_QUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_DEPRECIATION_VCHTYPE_QUERY); }
        }

        /// <summary>
        /// 固定资产折旧-删除
        /// </summary>
        public static bool LIMIT_FIXED_DEPRECIATION_VCHTYPE_DEL
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_DEPRECIATION_VCHTYPE_DEL); }
        }


        /// <summary>
        /// 折价录入-编辑
        /// </summary>
        public static bool LIMIT_CHANGE_PRICE_VCHTYPE_EDIT
        {
            // The LIMIT_CHANGE_PRICE_VCHTYPE trio. Like the others it only forwards keys, and the
            // VCHTYPE suffix is part of the key name that GetValue receives.
            get { return GetValue(OperatorLimit.LIMIT_CHANGE_PRICE_VCHTYPE_EDIT); }
        }

        /// <summary>
        /// 折价录入-查询
        /// </summary>
        public static bool LIMIT_CHANGE_PRICE_VCHTYPE_QUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_CHANGE_PRICE_VCHTYPE_QUERY); }
        }

        /// <summary>
        /// 折价录入-删除
        /// </summary>
        public static bool LIMIT_CHANGE_PRICE_VCHTYPE_DEL
        {
            get { return GetValue(OperatorLimit.LIMIT_CHANGE_PRICE_VCHTYPE_DEL); }
        }


        /// <summary>
        /// 会计凭证-编辑
        /// </summary>
        public static bool LIMIT_ACCOUNT_CREDENCE_EDIT
        {
            // The LIMIT_ACCOUNT_CREDENCE trio, keyed separately from the LIMIT_VOURCH_BILL trio
            // below.
            get { return GetValue(OperatorLimit.LIMIT_ACCOUNT_CREDENCE_EDIT); }
        }

        /// <summary>
        /// 会计凭证-查询
        /// </summary>
        public static bool LIMIT_ACCOUNT_CREDENCE_QUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_ACCOUNT_CREDENCE_QUERY); }
        }

        /// <summary>
        /// 会计凭证-删除
        /// </summary>
        public static bool LIMIT_ACCOUNT_CREDENCE_DEL
        {
            get { return GetValue(OperatorLimit.LIMIT_ACCOUNT_CREDENCE_DEL); }
        }

        /// <summary>
        /// 进价单-编辑
        /// </summary>
        public static bool LIMIT_BUYSHAREFEEBILL_VCHTYPE_EDIT
        {
            // The LIMIT_BUYSHAREFEEBILL_VCHTYPE trio. LIMIT_BUYBILLEDIT_SETMSG and
            // LIMIT_BUYBILL_BATCHSTOP later in the file are separate keys and are not covered by
            // these three.
            get { return GetValue(OperatorLimit.LIMIT_BUYSHAREFEEBILL_VCHTYPE_EDIT); }
        }

        /// <summary>
        /// 进价单-查询
        /// </summary>
        public static bool LIMIT_BUYSHAREFEEBILL_VCHTYPE_QUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_BUYSHAREFEEBILL_VCHTYPE_QUERY); }
        }

        /// <summary>
        /// 进价单-删除
        /// </summary>
        public static bool LIMIT_BUYSHAREFEEBILL_VCHTYPE_DEL
        {
            get { return GetValue(OperatorLimit.LIMIT_BUYSHAREFEEBILL_VCHTYPE_DEL); }
        }

        /// <summary>
        /// 销费单-编辑
        /// </summary>
        public static bool LIMIT_SALESHAREFEEBILL_VCHTYPE_EDIT
        {
            // The LIMIT_SALESHAREFEEBILL_VCHTYPE trio, the selling-side counterpart of the trio
            // above, with its own keys.
            get { return GetValue(OperatorLimit.LIMIT_SALESHAREFEEBILL_VCHTYPE_EDIT); }
        }

        /// <summary>
        /// 销费单-查询
        /// </summary>
        public static bool LIMIT_SALESHAREFEEBILL_VCHTYPE_QUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_SALESHAREFEEBILL_VCHTYPE_QUERY); }
        }

        /// <summary>
        /// 销费单-删除
        /// </summary>
        public static bool LIMIT_SALESHAREFEEBILL_VCHTYPE_DEL
        {
            get { return GetValue(OperatorLimit.LIMIT_SALESHAREFEEBILL_VCHTYPE_DEL); }
        }


        /// <summary>
        /// 积分交流单-编辑
        /// </summary>
        public static bool LIMIT_VIP_JFCL_BILL_EDIT
        {
            // The LIMIT_VIP_JFCL_BILL trio opens the membership bill keys. LIMIT_VIP_XFTZ_BILL and
            // the LIMIT_QP_ trios that follow use the same three-action pattern.
            get { return GetValue(OperatorLimit.LIMIT_VIP_JFCL_BILL_EDIT); }
        }

        /// <summary>
        /// 积分交流单-查询
        /// </summary>
        public static bool LIMIT_VIP_JFCL_BILL_QUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_VIP_JFCL_BILL_QUERY); }
        }

        /// <summary>
        /// 积分交流单-删除
        /// </summary>
        public static bool LIMIT_VIP_JFCL_BILL_DEL
        {
            get { return GetValue(OperatorLimit.LIMIT_VIP_JFCL_BILL_DEL); }
        }

        /// <summary>
        /// 消费调整单-编辑
        /// </summary>
        public static bool LIMIT_VIP_XFTZ_BILL_EDIT
        {
            get { return GetValue(OperatorLimit.LIMIT_VIP_XFTZ_BILL_EDIT); }
        }

        /// <summary>
        /// 消费调整单-查询
        /// </summary>
        public static bool LIMIT_VIP_XFTZ_BILL_QUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_VIP_XFTZ_BILL_QUERY); }
        }

        /// <summary>
        /// 消费调整单-删除
        /// </summary>
        public static bool LIMIT_VIP_XFTZ_BILL_DEL
        {
            get { return GetValue(OperatorLimit.LIMIT_VIP_XFTZ_BILL_DEL); }
        }

        /// <summary>
        /// 零批预收单-编辑
        /// </summary>
        public static bool LIMIT_QP_VIPCZ_BILL_EDIT
        {
            // The LIMIT_QP_VIPCZ_BILL trio, keyed independently of LIMIT_QP_VIPCARD_ADD and
            // LIMIT_QP_VIPCARD_DEL near the end of the file.
            get { return GetValue(OperatorLimit.LIMIT_QP_VIPCZ_BILL_EDIT); }
        }

        /// <summary>
        /// 零批预收单-查询
        /// </summary>
        public static bool LIMIT_QP_VIPCZ_BILL_QUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_VIPCZ_BILL_QUERY); }
        }

        /// <summary>
        /// 零批预收单-删除
        /// </summary>
        public static bool LIMIT_QP_VIPCZ_BILL_DEL
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_VIPCZ_BILL_DEL); }
        }

        /// <summary>
        /// 零批消费充值单-编辑
        /// </summary>
        public static bool LIMIT_QP_VIPCC_BILL_EDIT
        {
            // Reads LIMIT_QP_VIPCC_BILL_EDIT, while the query and delete getters below read keys
            // spelled LIMIT_QP_VIPXCCZ_BILL. Each getter passes exactly the key written, so
            // renaming any of them changes which right is checked.
            get { return GetValue(OperatorLimit.LIMIT_QP_VIPCC_BILL_EDIT); }
        }

        /// <summary>
        /// 零批消费充值单-查询
        /// </summary>
        public static bool LIMIT_QP_VIPXCCZ_BILL_QUERY
        {
            // Query right read under the LIMIT_QP_VIPXCCZ_BILL spelling. It is looked up
            // independently of the edit key above.
            get { return GetValue(OperatorLimit.LIMIT_QP_VIPXCCZ_BILL_QUERY); }
        }

        /// <summary>
        /// 零批消费充值单-删除
        /// </summary>
        public static bool LIMIT_QP_VIPXCCZ_BILL_DEL
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_VIPXCCZ_BILL_DEL); }
        }

        /// <summary>
        /// 零批抹零单-编辑
        /// </summary>
        public static bool LIMIT_QP_CENTCHANGE_BILL_EDIT
        {
            // The LIMIT_QP_CENTCHANGE_BILL trio, another membership bill kind with three keys of
            // its own.
            get { return GetValue(OperatorLimit.LIMIT_QP_CENTCHANGE_BILL_EDIT); }
        }

        /// <summary>
        /// 零批抹零单-查询
        /// </summary>
        public static bool LIMIT_QP_CENTCHANGE_BILL_QUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_CENTCHANGE_BILL_QUERY); }
        }

        /// <summary>
        /// 零批抹零单-删除
        /// </summary>
        public static bool LIMIT_QP_CENTCHANGE_BILL_DEL
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_CENTCHANGE_BILL_DEL); }
        }

        /// <summary>
        /// 凭证单-编辑
        /// </summary>
        public static bool LIMIT_VOURCH_BILL_EDIT
        {
            // The LIMIT_VOURCH_BILL trio. It is separate from LIMIT_ACCOUNT_CREDENCE and from the
            // LIMIT_VOUCHER_CASHIERSIGNATURE keys, despite the similar names.
            get { return GetValue(OperatorLimit.LIMIT_VOURCH_BILL_EDIT); }
        }

        /// <summary>
        /// 凭证单-查询
        /// </summary>
        public static bool LIMIT_VOURCH_BILL_QUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_VOURCH_BILL_QUERY); }
        }

        /// <summary>
        /// 凭证单-删除
        /// </summary>
        public static bool LIMIT_VOURCH_BILL_DEL
        {
            get { return GetValue(OperatorLimit.LIMIT_VOURCH_BILL_DEL); }
        }

        /// <summary>
        /// 多栏式明细账表设计-查询
        /// </summary>
        public static bool LIMIT_MULTICOLUMN_DESIGN_QUERY
        {
            // Only query and delete properties exist for LIMIT_MULTICOLUMN_DESIGN in this class.
            // Callers that need another action for it have no property here to test.
            get { return GetValue(OperatorLimit.LIMIT_MULTICOLUMN_DESIGN_QUERY); }
        }

        /// <summary>
        /// 多栏式明细账表设计-删除
        /// </summary>
        public static bool LIMIT_MULTICOLUMN_DESIGN_DEL
        {
            get { return GetValue(OperatorLimit.LIMIT_MULTICOLUMN_DESIGN_DEL); }
        }

        /// <summary>
        /// 固定资产增值调价-编辑
        /// </summary>
        public static bool LIMIT_FIXED_ADDBILL_EDIT
        {
            // The LIMIT_FIXED_ADDBILL trio. LIMIT_FIXED_REDUCEBILL below mirrors it with keys of
            // its own.
            get { return GetValue(OperatorLimit.LIMIT_FIXED_ADDBILL_EDIT); }
        }

        /// <summary>
        /// 固定资产增值调价-查询
        /// </summary>
        public static bool LIMIT_FIXED_ADDBILL_QUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_ADDBILL_QUERY); }
        }

        /// <summary>
        /// 固定资产增值调价-删除
        /// </summary>
        public static bool LIMIT_FIXED_ADDBILL_DEL
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_ADDBILL_DEL); }
        }


        /// <summary>
        /// 固定资产减值调价-编辑
        /// </summary>
        public static bool LIMIT_FIXED_REDUCEBILL_EDIT
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_REDUCEBILL_EDIT); }
        }

        /// <summary>
        /// 固定资产减值调价-查询
        /// </summary>
        public static bool LIMIT_FIXED_REDUCEBILL_QUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_REDUCEBILL_QUERY); }
        }

        /// <summary>
        /// 固定资产减值调价-删除
        /// </summary>
        public static bool LIMIT_FIXED_REDUCEBILL_DEL
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_REDUCEBILL_DEL); }
        }


        /// <summary>
        /// 固定资产折旧单-编辑
        /// </summary>
        public static bool LIMIT_FIXED_DEPRECIATIONBILL_EDIT
        {
            // The LIMIT_FIXED_DEPRECIATIONBILL trio. These keys are not the
            // LIMIT_FIXED_DEPRECIATION_VCHTYPE ones above, so a right granted under one name does
            // not appear here.
            get { return GetValue(OperatorLimit.LIMIT_FIXED_DEPRECIATIONBILL_EDIT); }
        }

        /// <summary>
        /// 固定资产折旧单-查询
        /// </summary>
        public static bool LIMIT_FIXED_DEPRECIATIONBILL_QUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_DEPRECIATIONBILL_QUERY); }
        }

        /// <summary>
        /// 固定资产折旧单-删除
        /// </summary>
        public static bool LIMIT_FIXED_DEPRECIATIONBILL_DEL
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_DEPRECIATIONBILL_DEL); }
        }

        /// <summary>
        /// 代销进价送达-编辑
        /// </summary>
        public static bool LIMIT_COMMISSION_BUY_SEND_EDIT
        {
            // The LIMIT_COMMISSION_BUY_SEND trio, the last of the edit/query/delete trios in this
            // file.
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_BUY_SEND_EDIT); }
        }

        /// <summary>
        /// 代销进价送达-查询
        /// </summary>
        public static bool LIMIT_COMMISSION_BUY_SEND_QUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_BUY_SEND_QUERY); }
        }

        /// <summary>
        /// 代销进价送达-删除
        /// </summary>
        public static bool LIMIT_COMMISSION_BUY_SEND_DEL
        {
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_BUY_SEND_DEL); }
        }

        /// <summary>
        /// 往来对帐单-单据信息-查询
        /// </summary>
        public static bool LIMIT_BTYPERECONCILIATION_SEARCH
        {
            // Starts a search/print/export trio instead of edit/query/delete. Reading a report,
            // printing it and exporting it are each their own key.
            get { return GetValue(OperatorLimit.LIMIT_BTYPERECONCILIATION_SEARCH); }
        }

        /// <summary>
        /// 往来对帐单-单据信息-打印
        /// </summary>
        public static bool LIMIT_BTYPERECONCILIATION_PRINT
        {
            // Print right for LIMIT_BTYPERECONCILIATION. A caller that allows printing only after
            // a successful search must check both properties itself.
            get { return GetValue(OperatorLimit.LIMIT_BTYPERECONCILIATION_PRINT); }
        }

        /// <summary>
        /// 往来对帐单-单据信息-导出
        /// </summary>
        public static bool LIMIT_BTYPERECONCILIATION_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_BTYPERECONCILIATION_EXPORT); }
        }

        /// <summary>
        /// 销售单-显隐客户备注
        /// </summary>
        public static bool LIMIT_SALEBILLEDIT_SETMSG
        {
            // Starts four SETMSG keys, one per bill kind: sale, buy, receipt/payment and stock.
            // Each is read separately, so granting one does not show or hide the others.
            get { return GetValue(OperatorLimit.LIMIT_SALEBILLEDIT_SETMSG); }
        }

        /// <summary>
        /// 进价单-显隐供应商备注
        /// </summary>
        public static bool LIMIT_BUYBILLEDIT_SETMSG
        {
            get { return GetValue(OperatorLimit.LIMIT_BUYBILLEDIT_SETMSG); }
        }

        /// <summary>
        /// 收付款单-显隐往来备注
        /// </summary>
        public static bool LIMIT_ARAPBILLEDIT_SETMSG
        {
            // The receipt/payment variant of the SETMSG keys, independent of the sale and buy
            // ones.
            get { return GetValue(OperatorLimit.LIMIT_ARAPBILLEDIT_SETMSG); }
        }

        /// <summary>
        /// 批发调拨单-显隐往来备注
        /// </summary>
        public static bool LIMIT_STOCKBILLEDIT_SETMSG
        {
            get { return GetValue(OperatorLimit.LIMIT_STOCKBILLEDIT_SETMSG); }
        }

        /// <summary>
        /// 代销销售收款结算明细表-查询
        /// </summary>
        public static bool LIMIT_COMMISSIONSALEGATHERING_DETAIL_SEARCH
        {
            // The LIMIT_COMMISSIONSALEGATHERING_DETAIL_SEARCH report keys. Its print and export
            // keys append _PRINT and _EXPORT to the search key name rather than using a separate
            // base name.
            get { return GetValue(OperatorLimit.LIMIT_COMMISSIONSALEGATHERING_DETAIL_SEARCH); }
        }

        /// <summary>
        /// 代销销售收款结算明细表-打印
        /// </summary>
        public static bool LIMIT_COMMISSIONSALEGATHERING_DETAIL_SEARCH_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_COMMISSIONSALEGATHERING_DETAIL_SEARCH_PRINT); }
        }

        /// <summary>
        /// 代销销售收款结算明细表-导出
        /// </summary>
        public static bool LIMIT_COMMISSIONSALEGATHERING_DETAIL_SEARCH_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_COMMISSIONSALEGATHERING_DETAIL_SEARCH_EXPORT); }
        }

        /// <summary>
        /// 批发单据-送货数量-编辑
        /// </summary>
        public static bool LIMIT_BUY_SENTQUTY_EDIT
        {
            // A single-action key with no query or delete siblings here. Its result is GetValue's
            // answer for LIMIT_BUY_SENTQUTY_EDIT alone.
            get { return GetValue(OperatorLimit.LIMIT_BUY_SENTQUTY_EDIT); }
        }

        /// <summary>
        /// 钱款迁帐
        /// </summary>
        public static bool LIMIT_MOVEDATA_CASH
        {
            // A stand-alone right that is read the same way as the rest, once per access.
            get { return GetValue(OperatorLimit.LIMIT_MOVEDATA_CASH); }
        }

        /// <summary>
        /// 单据查询-连续打印
        /// </summary>
        public static bool LIMIT_BILL_SEARCH_CONTINOUSPRINT
        {
            // A stand-alone key for continuous printing from the bill search. It is not derived
            // from any bill's print right.
            get { return GetValue(OperatorLimit.LIMIT_BILL_SEARCH_CONTINOUSPRINT); }
        }

        /// <summary>
        /// 促销规则-撤审
        /// </summary>
        public static bool LIMIT_PRICE_PROMOTIONALRULE_UNAUDIT
        {
            // The LIMIT_PRICE_PROMOTIONALRULE_UNAUDIT and LIMIT_PRICE_PROMOTIONALRULECOPY keys.
            // The copy key has no underscore before COPY, and it is matched exactly as written.
            get { return GetValue(OperatorLimit.LIMIT_PRICE_PROMOTIONALRULE_UNAUDIT); }
        }

        /// <summary>
        /// 促销规则-复制
        /// </summary>
        public static bool LIMIT_PRICE_PROMOTIONALRULECOPY
        {
            get { return GetValue(OperatorLimit.LIMIT_PRICE_PROMOTIONALRULECOPY); }
        }

        /// <summary>
        /// 批发进价单-批量终止
        /// </summary>
        public static bool LIMIT_BUYBILL_BATCHSTOP
        {
            // A stand-alone key for LIMIT_BUYBILL_BATCHSTOP, separate from the
            // LIMIT_BUYSHAREFEEBILL_VCHTYPE trio.
            get { return GetValue(OperatorLimit.LIMIT_BUYBILL_BATCHSTOP); }
        }

        /// <summary>
        /// 固定资产-终端结算按钮
        /// </summary>
        public static bool LIMIT_FIXED_TERMINAL_SETTLE
        {
            // Fixed-asset keys for single actions follow. LIMIT_FIXED_TERMINAL_SETTLE and
            // LIMIT_FIXED_ENTRYCODE_PRINT are each independent of the fixed-asset bill trios
            // above.
            get { return GetValue(OperatorLimit.LIMIT_FIXED_TERMINAL_SETTLE); }
        }

        /// <summary>
        /// 固定资产-条码打印
        /// </summary>
        public static bool LIMIT_FIXED_ENTRYCODE_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_ENTRYCODE_PRINT); }
        }

        /// <summary>
        /// 固定资产盘点表查询-查询权限
        /// </summary>
        public static bool LIMIT_FIXED_INVENTORYBILLSEARCH_QUERY
        {
            // The LIMIT_FIXED_INVENTORYBILLSEARCH keys form another search/print/export trio. The
            // five LIMIT_FIXED_INVENTORYBILL keys below cover the inventory bill's own actions.
            get { return GetValue(OperatorLimit.LIMIT_FIXED_INVENTORYBILLSEARCH_QUERY); }
        }

        /// <summary>
        /// 固定资产盘点表查询-打印权限
        /// </summary>
        public static bool LIMIT_FIXED_INVENTORYBILLSEARCH_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_INVENTORYBILLSEARCH_PRINT); }
        }

        /// <summary>
        /// 固定资产盘点表查询-导出权限
        /// </summary>
        public static bool LIMIT_FIXED_INVENTORYBILLSEARCH_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_INVENTORYBILLSEARCH_EXPORT); }
        }

        /// <summary>
        /// 固定资产盘点表-添加盘点单
        /// </summary>
        public static bool LIMIT_FIXED_INVENTORYBILL_ADDBILL
        {
            // LIMIT_FIXED_INVENTORYBILL_ADDBILL, _MODIFYBILL and _DELBILL split add, modify and
            // delete into three keys. An edit check here needs either ADDBILL or MODIFYBILL,
            // depending on the action.
            get { return GetValue(OperatorLimit.LIMIT_FIXED_INVENTORYBILL_ADDBILL ); }
        }

        /// <summary>
        /// 固定资产盘点表-修改盘点单
        /// </summary>
        public static bool LIMIT_FIXED_INVENTORYBILL_MODIFYBILL
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_INVENTORYBILL_MODIFYBILL); }
        }

        /// <summary>
        /// 固定资产盘点表-删除盘点单
        /// </summary>
        public static bool LIMIT_FIXED_INVENTORYBILL_DELBILL
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_INVENTORYBILL_DELBILL ); }
        }

        /// <summary>
        /// 固定资产盘点表-设置盘点状态权限
        /// </summary>
        public static bool LIMIT_FIXED_INVENTORYBILL_STATURESET
        {
            // The status-setting and processing keys for the inventory bill. Each is separate from
            // the add, modify and delete keys above.
            get { return GetValue(OperatorLimit.LIMIT_FIXED_INVENTORYBILL_STATURESET); }
        }

        /// <summary>
        /// 固定资产盘点表-盈亏权限
        /// </summary>
        public static bool LIMIT_FIXED_INVENTORYBILL_PROCESSING
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_INVENTORYBILL_PROCESSING); }
        }

        /// <summary>
        /// 批发数据-零批会员卡档案-增加
        /// </summary>
        public static bool LIMIT_QP_VIPCARD_ADD
        {
            // Add and delete keys for LIMIT_QP_VIPCARD. No query key is defined for it in this
            // class.
            get { return GetValue(OperatorLimit.LIMIT_QP_VIPCARD_ADD); }
        }

        /// <summary>
        /// 批发数据-零批会员卡档案-删除
        /// </summary>
        public static bool LIMIT_QP_VIPCARD_DEL
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_VIPCARD_DEL); }
        }

        /// <summary>
        /// 批发数据-商品数据-商品导出权限
        /// </summary>
        public static bool LIMIT_PTYPEEXPORT
        {
            // A single export key for LIMIT_PTYPEEXPORT, read like every other property here.
            get { return GetValue(OperatorLimit.LIMIT_PTYPEEXPORT); }
        }

        /// <summary>
        /// 收银员流水-查询
        /// </summary>
        public static bool LIMIT_CASHIERSIGNATURESEARCH_QUERY
        {
            // The LIMIT_CASHIERSIGNATURESEARCH search/print/export trio. It is distinct from
            // LIMIT_VOUCHER_CASHIERSIGNATURE_SEARCH below, so the two can disagree.
            get { return GetValue(OperatorLimit.LIMIT_CASHIERSIGNATURESEARCH_QUERY); }
        }

        /// <summary>
        /// 收银员流水-打印
        /// </summary>
        public static bool LIMIT_CASHIERSIGNATURESEARCH_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_CASHIERSIGNATURESEARCH_PRINT); }
        }

        /// <summary>
        /// 收银员流水-导出
        /// </summary>
        public static bool LIMIT_CASHIERSIGNATURESEARCH_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_CASHIERSIGNATURESEARCH_EXPORT); }
        }

        /// <summary>
        /// 凭证-收银员签到
        /// </summary>
        public static bool LIMIT_VOUCHER_CASHIERSIGNATURE
        {
            // Four LIMIT_VOUCHER_CASHIERSIGNATURE keys follow: the base key and the _CANCEL,
            // _BATCH and _SEARCH variants. Each is a separate lookup.
            get { return GetValue(OperatorLimit.LIMIT_VOUCHER_CASHIERSIGNATURE); }
        }

        /// <summary>
        /// 凭证-收银员签退
        /// </summary>
        public static bool LIMIT_VOUCHER_CASHIERSIGNATURE_CANCEL
        {
            get { return GetValue(OperatorLimit.LIMIT_VOUCHER_CASHIERSIGNATURE_CANCEL); }
        }

        /// <summary>
        /// 凭证-收银员批量设置权限
        /// </summary>
        public static bool LIMIT_VOUCHER_CASHIERSIGNATURE_BATCH
        {
            get { return GetValue(OperatorLimit.LIMIT_VOUCHER_CASHIERSIGNATURE_BATCH); }
        }

        /// <summary>
        /// 凭证-收银员流水
        /// </summary>
        public static bool LIMIT_VOUCHER_CASHIERSIGNATURE_SEARCH
        {
            get { return GetValue(OperatorLimit.LIMIT_VOUCHER_CASHIERSIGNATURE_SEARCH); }
        }

        /// <summary>
        /// 价格跟踪-权限
        /// </summary>
        public static bool LIMIT_PRICE_TRACK_OPTIONS
        {
            // A stand-alone key for LIMIT_PRICE_TRACK_OPTIONS, passed through unchanged.
            get { return GetValue(OperatorLimit.LIMIT_PRICE_TRACK_OPTIONS); }
        }

        /// <summary>
        /// 酬金计算-权限
        /// </summary>
        public static bool LIMIT_INCENTIVE_PERFORMANCEALLOTMENT
        {
            // Begins the LIMIT_INCENTIVE keys. Most report-style ones come in query/_PRINT/_EXPORT
            // groups whose print and export names extend the query key name.
            get { return GetValue(OperatorLimit.LIMIT_INCENTIVE_PERFORMANCEALLOTMENT); }
        }
        /// <summary>
        /// 员工返款单-查询权限
        /// </summary>
        public static bool LIMIT_INCENTIVE_EMPLOYEEBACKMONEYQUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_INCENTIVE_EMPLOYEEBACKMONEYQUERY); }
        }
        /// <summary>
        /// 员工返款单-打印权限
        /// </summary>
        public static bool LIMIT_INCENTIVE_EMPLOYEEBACKMONEYQUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_INCENTIVE_EMPLOYEEBACKMONEYQUERY_PRINT); }
        }
        /// <summary>
        /// 员工返款单-导出权限
        /// </summary>
        public static bool LIMIT_INCENTIVE_EMPLOYEEBACKMONEYQUERY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_INCENTIVE_EMPLOYEEBACKMONEYQUERY_EXPORT); }
        }
        /// <summary>
        /// 员工酬金查询-查询权限
        /// </summary>
        public static bool LIMIT_INCENTIVE_PERFORMANCEALLOTMENTQUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_INCENTIVE_PERFORMANCEALLOTMENTQUERY); }
        }
        /// <summary>
        /// 员工酬金查询-打印权限
        /// </summary>
        public static bool LIMIT_INCENTIVE_PERFORMANCEALLOTMENTQUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_INCENTIVE_PERFORMANCEALLOTMENTQUERY_PRINT); }
        }
        /// <summary>
        /// 员工酬金查询-导出权限
        /// </summary>
        public static bool LIMIT_INCENTIVE_PERFORMANCEALLOTMENTQUERY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_INCENTIVE_PERFORMANCEALLOTMENTQUERY_EXPORT); }
        }
        /// <summary>
        /// 员工职级设置-查询
        /// </summary>
        public static bool LIMIT_INCENTIVE_BUSINESSLEVELSET
        {
            // The bare LIMIT_INCENTIVE_BUSINESSLEVELSET key is the one documented as query. The
            // _CLASS, _EDIT and _DEL suffixes are separate keys.
            get { return GetValue(OperatorLimit.LIMIT_INCENTIVE_BUSINESSLEVELSET); }
        }
        /// <summary>
        /// 员工职级设置-职级
        /// </summary>
        public static bool LIMIT_INCENTIVE_BUSINESSLEVELSET_CLASS
        {
            get { return GetValue(OperatorLimit.LIMIT_INCENTIVE_BUSINESSLEVELSET_CLASS); }
        }
        /// <summary>
        /// 员工职级设置-修改
        /// </summary>
        public static bool LIMIT_INCENTIVE_BUSINESSLEVELSET_EDIT
        {
            get { return GetValue(OperatorLimit.LIMIT_INCENTIVE_BUSINESSLEVELSET_EDIT); }
        }
        /// <summary>
        /// 员工职级设置-删除
        /// </summary>
        public static bool LIMIT_INCENTIVE_BUSINESSLEVELSET_DEL
        {
            // Both this key and LIMIT_INCENTIVE_BUSINESSLEVELSETEMPLOYEE_DEL below carry a delete
            // description. They are different keys, so the caller must pick the one matching the
            // action.
            get { return GetValue(OperatorLimit.LIMIT_INCENTIVE_BUSINESSLEVELSET_DEL); }
        }
        /// <summary>
        /// 员工职级设置-新增
        /// </summary>
        public static bool LIMIT_INCENTIVE_BUSINESSLEVELSETEMPLOYEE_ADD
        {
            // The BUSINESSLEVELSETEMPLOYEE keys (ADD, EDIT, DEL) are independent of the
            // BUSINESSLEVELSET keys above, despite the shared prefix.
            get { return GetValue(OperatorLimit.LIMIT_INCENTIVE_BUSINESSLEVELSETEMPLOYEE_ADD); }
        }
        /// <summary>
        /// 员工职级设置-职务设置
        /// </summary>
        public static bool LIMIT_INCENTIVE_BUSINESSLEVELSETEMPLOYEE_EDIT
        {
            get { return GetValue(OperatorLimit.LIMIT_INCENTIVE_BUSINESSLEVELSETEMPLOYEE_EDIT); }
        }
        /// <summary>
        /// 员工职级设置-删除
        /// </summary>
        public static bool LIMIT_INCENTIVE_BUSINESSLEVELSETEMPLOYEE_DEL
        {
            get { return GetValue(OperatorLimit.LIMIT_INCENTIVE_BUSINESSLEVELSETEMPLOYEE_DEL); }
        }
        /// <summary>
        /// 酬金方案-查询
        /// </summary>
        public static bool LIMIT_INCENTIVE_RULE
        {
            // The unsuffixed LIMIT_INCENTIVE_RULE key is the query right. Edit, add, delete,
            // audit, unaudit, print and export each read their own suffixed key.
            get { return GetValue(OperatorLimit.LIMIT_INCENTIVE_RULE); }
        }
        /// <summary>
        /// 酬金方案-修改
        /// </summary>
        public static bool LIMIT_INCENTIVE_RULE_EDIT
        {
            get { return GetValue(OperatorLimit.LIMIT_INCENTIVE_RULE_EDIT); }
        }
        /// <summary>
        /// 酬金方案-新增
        /// </summary>
        public static bool LIMIT_INCENTIVE_RULE_ADD
        {
            get { return GetValue(OperatorLimit.LIMIT_INCENTIVE_RULE_ADD); }
        }
        /// <summary>
        /// 酬金方案-删除
        /// </summary>
        public static bool LIMIT_INCENTIVE_RULE_DEL
        {
            get { return GetValue(OperatorLimit.LIMIT_INCENTIVE_RULE_DEL); }
        }
        /// <summary>
        /// 酬金方案-审核
        /// </summary>
        public static bool LIMIT_INCENTIVE_RULE_AUDIT
        {
            // Audit and unaudit are separate keys. Having one does not imply the other in these
            // getters.
            get { return GetValue(OperatorLimit.LIMIT_INCENTIVE_RULE_AUDIT); }
        }
        /// <summary>
        /// 酬金方案-撤审
        /// </summary>
        public static bool LIMIT_INCENTIVE_RULE_UNAUDIT
        {
            get { return GetValue(OperatorLimit.LIMIT_INCENTIVE_RULE_UNAUDIT); }
        }
        /// <summary>
        /// 酬金方案-打印
        /// </summary>
        public static bool LIMIT_INCENTIVE_RULE_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_INCENTIVE_RULE_PRINT); }
        }
        /// <summary>
        /// 酬金方案-导出
        /// </summary>
        public static bool LIMIT_INCENTIVE_RULE_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_INCENTIVE_RULE_EXPORT); }
        }
        /// <summary>
        /// 酬金设计-新增
        /// </summary>
        public static bool LIMIT_INCENTIVEBILL_ADD
        {
            // The LIMIT_INCENTIVEBILL keys (ADD, EDIT, DEL, VIEW, PRINT, and EXPORT further down)
            // are distinct from the LIMIT_INCENTIVE_RULE keys.
            get { return GetValue(OperatorLimit.LIMIT_INCENTIVEBILL_ADD); }
        }
        /// <summary>
        /// 酬金设计-修改
        /// </summary>
        public static bool LIMIT_INCENTIVEBILL_EDIT
        {
            get { return GetValue(OperatorLimit.LIMIT_INCENTIVEBILL_EDIT); }
        }
        /// <summary>
        /// 酬金设计-删除
        /// </summary>
        public static bool LIMIT_INCENTIVEBILL_DEL
        {
            get { return GetValue(OperatorLimit.LIMIT_INCENTIVEBILL_DEL); }
        }
        /// <summary>
        /// 酬金设计-查看
        /// </summary>
        public static bool LIMIT_INCENTIVEBILL_VIEW
        {
            get { return GetValue(OperatorLimit.LIMIT_INCENTIVEBILL_VIEW); }
        }
        /// <summary>
        /// 酬金设计-打印
        /// </summary>
        public static bool LIMIT_INCENTIVEBILL_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_INCENTIVEBILL_PRINT); }
        }
        /// <summary>
        /// 佣金方案-查询
        /// </summary>
        public static bool LIMIT_INCENTIVE_COMMISSION_QUERY
        {
            // The LIMIT_INCENTIVE_COMMISSION_QUERY keys form a query/_PRINT/_EXPORT group like the
            // other incentive reports.
            get { return GetValue(OperatorLimit.LIMIT_INCENTIVE_COMMISSION_QUERY); }
        }
        /// <summary>
        /// 佣金方案-打印
        /// </summary>
        public static bool LIMIT_INCENTIVE_COMMISSION_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_INCENTIVE_COMMISSION_QUERY_PRINT); }
        }
        /// <summary>
        /// 佣金方案-导出
        /// </summary>
        public static bool LIMIT_INCENTIVE_COMMISSION_QUERY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_INCENTIVE_COMMISSION_QUERY_EXPORT); }
        }
        /// <summary>
        /// 酬金方案-可查看其他人员方案
        /// </summary>
        public static bool LIMIT_INCENTIVE_VIEWOTHER_RULE
        {
            // Reads a key about viewing other people's schemes. It is independent of
            // LIMIT_INCENTIVE_RULE, so a caller showing only the operator's own schemes when this
            // is false must apply that filter itself.
            get { return GetValue(OperatorLimit.LIMIT_INCENTIVE_VIEWOTHER_RULE); }
        }
        /// <summary>
        /// 礼包优惠--最终价编辑
        /// </summary>
        public static bool LIMIT_BTYPE_HANDLEFINALRATE
        {
            // Placed among the incentive keys but read from LIMIT_BTYPE_HANDLEFINALRATE. Only the
            // key name decides what is checked.
            get { return GetValue(OperatorLimit.LIMIT_BTYPE_HANDLEFINALRATE); }
        }
        /// <summary>
        /// 酬金设计-导出
        /// </summary>
        public static bool LIMIT_INCENTIVEBILL_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_INCENTIVEBILL_EXPORT); }
        }
        /// <summary>
        /// 佣金方案-可查看其他人员方案
        /// </summary>
        public static bool LIMIT_INCENTIVE_VIEWOTHER_COMMISSIONSCHEME
        {
            // The counterpart of LIMIT_INCENTIVE_VIEWOTHER_RULE for
            // LIMIT_INCENTIVE_VIEWOTHER_COMMISSIONSCHEME, looked up separately.
            get { return GetValue(OperatorLimit.LIMIT_INCENTIVE_VIEWOTHER_COMMISSIONSCHEME); }
        }
        /// <summary>
        /// 酬金设计-维护其他人方案
        /// </summary>
        public static bool LIMIT_INCENTIVEBILL_ABLOUCE
        {
            get { return GetValue(OperatorLimit.LIMIT_INCENTIVEBILL_ABLOUCE); }
        }
        /// <summary>
        /// 预告单-可查看其他人方案
        /// </summary>
        public static bool LIMIT_PREPRICE_VIEW
        {
            // Another view-other key, this one for LIMIT_PREPRICE_VIEW. It is read on each access
            // like the rest.
            get { return GetValue(OperatorLimit.LIMIT_PREPRICE_VIEW); }
        }
        /// <summary>
        /// 我的草稿-只读
        /// </summary>
        public static bool LIMIT_MYSELF_DRAFTREADONLY
        {
            // The description names a read-only restriction rather than an action. The getter
            // passes GetValue's bool through as is, and what a true value means is left to the
            // code that reads it.
            get { return GetValue(OperatorLimit.LIMIT_MYSELF_DRAFTREADONLY); }
        }
        /// <summary>
        /// 销售分析-客户、供应商分布-格式切换权限
        /// </summary>
        public static bool LIMIT_SALE_DISTRIBUTING_FORMATCHANGE
        {
            // LIMIT_SALE_DISTRIBUTING_FORMATCHANGE and LIMIT_SALE_ANALYSIS_SHOWCHART are separate
            // keys. Switching the format and showing the chart are checked independently.
            get { return GetValue(OperatorLimit.LIMIT_SALE_DISTRIBUTING_FORMATCHANGE); }
        }
        /// <summary>
        /// 销售分析-查看图表权限
        /// </summary>
        public static bool LIMIT_SALE_ANALYSIS_SHOWCHART
        {
            get { return GetValue(OperatorLimit.LIMIT_SALE_ANALYSIS_SHOWCHART); }
        }
        /// <summary>
        /// 商品销售价 删除权限
        /// </summary>
        public static bool LIMIT_STYPE_PRICE_MANAGE_INFO_DELETE
        {
            // This key ends in _DELETE, not the _DEL used elsewhere. Because keys are matched by
            // exact member name, a search for _DEL suffixes alone misses it.
            get { return GetValue(OperatorLimit.LIMIT_STYPE_PRICE_MANAGE_INFO_DELETE); }
        }
   
        #endregion
    }
}
