/*
 * Exposes read-only static boolean properties on the partial Limit class, so callers can test
 * operator rights inline without holding an instance. Each getter passes the OperatorLimit member
 * spelled exactly like its own name to Limit.GetValue. Nothing is stored here: every read calls
 * GetValue again, so a property reflects whatever GetValue returns at that moment. Entries are
 * grouped under numbered Chinese labels. Several groups pair a base key with _ADD, _EDIT, _DEL and
 * _PRINT keys, and each key is looked up on its own.
 */
using CarpaServer.Common.Proxy;
using System.Windows.Controls;
using System.Windows;
using Carpa.Silverlight.Framework;

namespace CarpaClient
{
    public partial class Limit : Galbenia.Windows.Common.IClientCacheConsumer
    {
        //3.7.1售修结合录入类
        public static bool LIMIT_QP_SALEANDREPAIRINPUTACTION_QUERY { get { return Limit.GetValue(OperatorLimit.LIMIT_QP_SALEANDREPAIRINPUTACTION_QUERY); } }
        //3.7.2售修成本计算类
        public static bool LIMIT_REPAIRSALECOSTFX_QUERY { get { return Limit.GetValue(OperatorLimit.LIMIT_REPAIRSALECOSTFX_QUERY); } }
        //3.7.3进出存分析类
        public static bool LIMIT_QPBINTEANSI_QUERY { get { return Limit.GetValue(OperatorLimit.LIMIT_QPBINTEANSI_QUERY); } }
        //3.7.18工具出台入台分析
        public static bool LIMIT_QP_TOOLINPUTSREPORT { get { return Limit.GetValue(OperatorLimit.LIMIT_QP_TOOLINPUTSREPORT); } }
        //3.7.19回访类型设置
        public static bool LIMIT_BACKTYPE { get { return Limit.GetValue(OperatorLimit.LIMIT_BACKTYPE); } }
        /// <summary>
        /// The 3.7.19 group's _ADD, _EDIT, _DEL and _PRINT getters each pass a separate key to
        /// GetValue. A true LIMIT_BACKTYPE therefore says nothing about these four, unless GetValue
        /// itself ties the keys together.
        /// </summary>
        public static bool LIMIT_BACKTYPE_ADD { get { return Limit.GetValue(OperatorLimit.LIMIT_BACKTYPE_ADD); } }
        public static bool LIMIT_BACKTYPE_EDIT { get { return Limit.GetValue(OperatorLimit.LIMIT_BACKTYPE_EDIT); } }
        public static bool LIMIT_BACKTYPE_DEL { get { return Limit.GetValue(OperatorLimit.LIMIT_BACKTYPE_DEL); } }
        /// <summary>
        /// This key is separate from the other _PRINT getters further down. Each screen reads the
        /// getter whose name matches the key it checks, so moving a check to a different getter
        /// changes which right controls it.
        /// </summary>
        public static bool LIMIT_BACKTYPE_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_BACKTYPE_PRINT); } }
        //3.7.20救援类型设置
        public static bool LIMIT_SUCCORTYPE { get { return Limit.GetValue(OperatorLimit.LIMIT_SUCCORTYPE); } }
        /// <summary>
        /// The 3.7.20 group follows the same base-plus-four-actions layout as the group above. Each
        /// of the five getters is an independent lookup, so a caller that needs both the base right
        /// and an action right must read both properties.
        /// </summary>
        public static bool LIMIT_SUCCORTYPE_ADD { get { return Limit.GetValue(OperatorLimit.LIMIT_SUCCORTYPE_ADD); } }
        public static bool LIMIT_SUCCORTYPE_EDIT { get { return Limit.GetValue(OperatorLimit.LIMIT_SUCCORTYPE_EDIT); } }
        public static bool LIMIT_SUCCORTYPE_DEL { get { return Limit.GetValue(OperatorLimit.LIMIT_SUCCORTYPE_DEL); } }
        /// <summary>
        /// This is the last of the five 3.7.20 keys. A new action for this group needs its own
        /// getter here and a matching OperatorLimit member, because each getter names its key
        /// directly.
        /// </summary>
        public static bool LIMIT_SUCCORTYPE_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_SUCCORTYPE_PRINT); } }
        //3.7.21救援收费项目定义
        public static bool LIMIT_SUCCORCHARGEITEMS { get { return Limit.GetValue(OperatorLimit.LIMIT_SUCCORCHARGEITEMS); } }
        /// <summary>
        /// The 3.7.21 group repeats the five-key pattern. The property name and the OperatorLimit
        /// member name are the same text, which keeps a text search for one finding the other.
        /// </summary>
        public static bool LIMIT_SUCCORCHARGEITEMS_ADD { get { return Limit.GetValue(OperatorLimit.LIMIT_SUCCORCHARGEITEMS_ADD); } }
        public static bool LIMIT_SUCCORCHARGEITEMS_EDIT { get { return Limit.GetValue(OperatorLimit.LIMIT_SUCCORCHARGEITEMS_EDIT); } }
        public static bool LIMIT_SUCCORCHARGEITEMS_DEL { get { return Limit.GetValue(OperatorLimit.LIMIT_SUCCORCHARGEITEMS_DEL); } }
        /// <summary>
        /// As with every getter in this class, the value is read again on each access. A caller
        /// that needs one consistent answer across several steps should read it once into a local.
        /// </summary>
        public static bool LIMIT_SUCCORCHARGEITEMS_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_SUCCORCHARGEITEMS_PRINT); } }
        //3.7.22保险年审设置
        public static bool LIMIT_INSURANCEAUTO_INFO { get { return Limit.GetValue(OperatorLimit.LIMIT_INSURANCEAUTO_INFO); } }
        /// <summary>
        /// The 3.7.22 group has five independent lookups, laid out in the same base, add, edit,
        /// delete, print order as the groups above.
        /// </summary>
        public static bool LIMIT_INSURANCEAUTO_INFO_ADD { get { return Limit.GetValue(OperatorLimit.LIMIT_INSURANCEAUTO_INFO_ADD); } }
        public static bool LIMIT_INSURANCEAUTO_INFO_EDIT { get { return Limit.GetValue(OperatorLimit.LIMIT_INSURANCEAUTO_INFO_EDIT); } }
        public static bool LIMIT_INSURANCEAUTO_INFO_DEL { get { return Limit.GetValue(OperatorLimit.LIMIT_INSURANCEAUTO_INFO_DEL); } }
        /// <summary>
        /// A false result here comes from GetValue for this key alone. The other four 3.7.22
        /// getters can still return true at the same time.
        /// </summary>
        public static bool LIMIT_INSURANCEAUTO_INFO_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_INSURANCEAUTO_INFO_PRINT); } }
        //3.7.23年审设置
        public static bool LIMIT_YEARCHECK_INFO { get { return Limit.GetValue(OperatorLimit.LIMIT_YEARCHECK_INFO); } }
        /// <summary>
        /// The 3.7.23 group is the last one in this file with the five-key layout.
        /// </summary>
        public static bool LIMIT_YEARCHECK_INFO_ADD { get { return Limit.GetValue(OperatorLimit.LIMIT_YEARCHECK_INFO_ADD); } }
        public static bool LIMIT_YEARCHECK_INFO_EDIT { get { return Limit.GetValue(OperatorLimit.LIMIT_YEARCHECK_INFO_EDIT); } }
        public static bool LIMIT_YEARCHECK_INFO_DEL { get { return Limit.GetValue(OperatorLimit.LIMIT_YEARCHECK_INFO_DEL); } }
        /// <summary>
        /// The 3.7.23 group ends here. The groups that follow have a single key each, or a trailing
        /// comment on the same line instead of a label above it.
        /// </summary>
        public static bool LIMIT_YEARCHECK_INFO_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_YEARCHECK_INFO_PRINT); } }
        //3.7.24工具入台单
        public static bool LIMIT_TOOLINSTOCK { get { return Limit.GetValue(OperatorLimit.LIMIT_TOOLINSTOCK); } }
        //3.7.25工具出台单
        public static bool LIMIT_TOOLOUTSTOCK { get { return Limit.GetValue(OperatorLimit.LIMIT_TOOLOUTSTOCK); } }
        //3.7.26售后结算单
        public static bool LIMIT_QP_REPAIRBALANCEBILL_VCHPASS { get { return Limit.GetValue(OperatorLimit.LIMIT_QP_REPAIRBALANCEBILL_VCHPASS); } }//3.7.26售后结算单-审核
        /// <summary>
        /// The trailing label on this line carries a different section number from the 3.7.26
        /// heading above. Only the key passed to GetValue decides the result, so the label has no
        /// effect at run time.
        /// </summary>
        public static bool LIMIT_QP_REPAIRBALANCEBILL_LOAD { get { return Limit.GetValue(OperatorLimit.LIMIT_QP_REPAIRBALANCEBILL_LOAD); } }//3.7.10售后结算单-读取
        //3.7.27定制维修
        public static bool LIMIT_BESPOKEREPAIR_QUERY { get { return Limit.GetValue(OperatorLimit.LIMIT_BESPOKEREPAIR_QUERY); } }
        //3.7.28救援结算单
        public static bool LIMIT_SUCCORBILL_LOAD { get { return Limit.GetValue(OperatorLimit.LIMIT_SUCCORBILL_LOAD); } }
        //3.7.29贷款业务委托单
        public static bool LIMIT_BACKINGOUTBILL_LOAD { get { return Limit.GetValue(OperatorLimit.LIMIT_BACKINGOUTBILL_LOAD); } }
        //3.7.30代办手续登记
        public static bool LIMIT_LOADDIYDRAFT_LOAD { get { return Limit.GetValue(OperatorLimit.LIMIT_LOADDIYDRAFT_LOAD); } }
        //3.7.31上传文档
        public static bool LIMIT_BILL_UPLOADFILES { get { return Limit.GetValue(OperatorLimit.LIMIT_BILL_UPLOADFILES); } }//售修结合录入单上传文档
        //3.4.23商品-停购
        public static bool LIMIT_PTYPE_STOPBUY { get { return Limit.GetValue(OperatorLimit.LIMIT_PTYPE_STOPBUY); } }
        //3.5.5商品-库存盘点-查看库存商品详细信息
        public static bool LIMIT_STOCKCHECK_SHOWKCINFO { get { return Limit.GetValue(OperatorLimit.LIMIT_STOCKCHECK_SHOWKCINFO); } }
        //重做单据
        public static bool LIMIT_REDOTHER_BILL { get { return Limit.GetValue(OperatorLimit.LIMIT_REDOTHER_BILL); } }
        //3.1.16其他经营单据查询
        public static bool LIMIT_VIEWOTHER_BILL { get { return Limit.GetValue(OperatorLimit.LIMIT_VIEWOTHER_BILL); } }
        /// <summary>
        /// This getter and the next sit under the 3.1.16 label with no label of their own. Their
        /// _PRINT counterparts further down pass different keys, so a screen may be viewable while
        /// its print right is off, or the reverse.
        /// </summary>
        public static bool LIMIT_SALE_DAY { get { return Limit.GetValue(OperatorLimit.LIMIT_SALE_DAY); } }
        /// <summary>
        /// The spelling MOTH is part of both the property name and the OperatorLimit member.
        /// Correcting it in one place alone would stop this line from compiling.
        /// </summary>
        public static bool LIMIT_SALE_MOTH { get { return Limit.GetValue(OperatorLimit.LIMIT_SALE_MOTH); } }
        //3.3.2 员工 录入 分配处理 （按分销员的授权商品范围、库房范围）
        public static bool LIMIT_YEJI_FENPEI { get { return Limit.GetValue(OperatorLimit.LIMIT_YEJI_FENPEI); } }
        // 分配处理，员工共享提成汇总
        public static bool LIMIT_YEJI_FENPEI_SUM { get { return Limit.GetValue(OperatorLimit.LIMIT_YEJI_FENPEI_SUM); } }

        /// <summary>
        /// From here to the end, almost every getter name ends in _PRINT. Each one forwards its own
        /// key to GetValue, in the same way as the getters above.
        /// </summary>
        public static bool LIMIT_PRICERESPONSE_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_PRICERESPONSE_PRINT); } }
        /// <summary>
        /// Each _PRINT key is looked up independently of any similarly named base key. Holding
        /// LIMIT_SALEORDER_SEARCH_PRINT, for example, does not make this getter true.
        /// </summary>
        public static bool LIMIT_SALEORDER_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_SALEORDER_PRINT); } }
        public static bool LIMIT_RETAILSALE_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_RETAILSALE_PRINT); } }
        public static bool LIMIT_SALE_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_SALE_PRINT); } }
        public static bool LIMIT_SALE_BACK_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_SALE_BACK_PRINT); } }
        public static bool LIMIT_SALE_GOODSEXCHANGE_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_SALE_GOODSEXCHANGE_PRINT); } }
        public static bool LIMIT_GIVE_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_GIVE_PRINT); } }
        /// <summary>
        /// The four COMMISSION_SALE getters read four distinct keys, so each bill kind can be
        /// enabled on its own.
        /// </summary>
        public static bool LIMIT_COMMISSION_SALE_SEND_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_COMMISSION_SALE_SEND_PRINT); } }
        public static bool LIMIT_COMMISSION_SALE_BACK_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_COMMISSION_SALE_BACK_PRINT); } }
        public static bool LIMIT_COMMISSION_SALE_CHANGE_PRICE_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_COMMISSION_SALE_CHANGE_PRICE_PRINT); } }
        public static bool LIMIT_COMMISSION_SALE_GATHERING_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_COMMISSION_SALE_GATHERING_PRINT); } }
        public static bool LIMIT_PRICE_MANAGE_INFO_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_PRICE_MANAGE_INFO_PRINT); } }
        public static bool LIMIT_STYPE_PRICE_MANAGE_INFO_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_STYPE_PRICE_MANAGE_INFO_PRINT); } }
        public static bool LIMIT_PRICE_TRACK_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_PRICE_TRACK_PRINT); } }
        public static bool LIMIT_SALE_PROMOTION_PRICE_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_SALE_PROMOTION_PRICE_PRINT); } }
        public static bool LIMIT_PRICERESPONSE_BILL_QUERY_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_PRICERESPONSE_BILL_QUERY_PRINT); } }
        public static bool LIMIT_SALEORDER_SEARCH_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_SALEORDER_SEARCH_PRINT); } }
        /// <summary>
        /// The WBP, WB, WK and WJ suffixes are used exactly as the OperatorLimit members spell
        /// them. Keep the suffix identical when adding a sibling key.
        /// </summary>
        public static bool LIMIT_COMMISSION_WBP_STAT_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_COMMISSION_WBP_STAT_PRINT); } }
        public static bool LIMIT_COMMISSION_WB_STAT_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_COMMISSION_WB_STAT_PRINT); } }
        public static bool LIMIT_COMMISSION_WK_STAT_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_COMMISSION_WK_STAT_PRINT); } }
        public static bool LIMIT_COMMISSION_WJ_STAT_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_COMMISSION_WJ_STAT_PRINT); } }
        /// <summary>
        /// The GIVE _P, _B and _E getters are separate lookups with no shared fallback between
        /// them.
        /// </summary>
        public static bool LIMIT_GIVE_P_VCHTYPE_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_GIVE_P_VCHTYPE_PRINT); } }
        public static bool LIMIT_GIVE_B_VCHTYPE_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_GIVE_B_VCHTYPE_PRINT); } }
        public static bool LIMIT_GIVE_E_VCHTYPE_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_GIVE_E_VCHTYPE_PRINT); } }
        public static bool LIMIT_GIVEME_LINK_VCHBILL_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_GIVEME_LINK_VCHBILL_PRINT); } }
        /// <summary>
        /// This pairs with LIMIT_SALE_DAY above by name only. The two getters pass different keys,
        /// so they can disagree.
        /// </summary>
        public static bool LIMIT_SALE_DAY_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_SALE_DAY_PRINT); } }
        /// <summary>
        /// This pairs with LIMIT_SALE_MOTH above and keeps the same MOTH spelling.
        /// </summary>
        public static bool LIMIT_SALE_MOTH_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_SALE_MOTH_PRINT); } }
        public static bool LIMIT_SALE_REPORT_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_SALE_REPORT_PRINT); } }
        public static bool LIMIT_GOODS_SALE_STAT_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_GOODS_SALE_STAT_PRINT); } }
        public static bool LIMIT_CLIENT_SALE_STAT_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_CLIENT_SALE_STAT_PRINT); } }
        public static bool LIMIT_EMPLOYEE_SALE_STAT_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_EMPLOYEE_SALE_STAT_PRINT); } }
        public static bool LIMIT_STOCK_SALE_STAT_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_STOCK_SALE_STAT_PRINT); } }
        public static bool LIMIT_SALE_COST_ASSAY_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_SALE_COST_ASSAY_PRINT); } }
        public static bool LIMIT_PRODUCT_SALE_SORT_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_PRODUCT_SALE_SORT_PRINT); } }
        public static bool LIMIT_CLIENT_SALE_SORT_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_CLIENT_SALE_SORT_PRINT); } }
        public static bool LIMIT_EMPLOYEE_SALE_SORT_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_EMPLOYEE_SALE_SORT_PRINT); } }
        public static bool LIMIT_STOCK_SALE_SORT_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_STOCK_SALE_SORT_PRINT); } }
        public static bool LIMIT_SALE_DISTRIBUTING_STAT_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_SALE_DISTRIBUTING_STAT_PRINT); } }
        /// <summary>
        /// The getters in this run differ only in the key they pass. Reordering them changes
        /// nothing, because none depends on another.
        /// </summary>
        public static bool LIMIT_AREA_SALE_SORT_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_AREA_SALE_SORT_PRINT); } }
        public static bool LIMIT_SALABLE_PTYPE_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_SALABLE_PTYPE_PRINT); } }
        public static bool LIMIT_UNSALABLE_PTYPE_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_UNSALABLE_PTYPE_PRINT); } }
        public static bool LIMIT_BTYPE_SALE_DIST_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_BTYPE_SALE_DIST_PRINT); } }
        public static bool LIMIT_EMPLOYEE_SALE_DIST_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_EMPLOYEE_SALE_DIST_PRINT); } }
        public static bool LIMIT_KTYPE_SALE_DIST_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_KTYPE_SALE_DIST_PRINT); } }
        public static bool LIMIT_SINGLE_PRODUCT_ANALYSE_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_SINGLE_PRODUCT_ANALYSE_PRINT); } }
        /// <summary>
        /// ALERM is spelled as in the OperatorLimit member, and the same spelling appears in the
        /// BUY and STOCK getters further down.
        /// </summary>
        public static bool LIMIT_SALE_ORDER_ALERM_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_SALE_ORDER_ALERM_PRINT); } }
        public static bool LIMIT_SALE_MONTH_COMP_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_SALE_MONTH_COMP_PRINT); } }
        public static bool LIMIT_SALE_PTYPEMONTH_QUERY_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_SALE_PTYPEMONTH_QUERY_PRINT); } }
        public static bool LIMIT_SALE_BTYPEMONTH_QUERY_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_SALE_BTYPEMONTH_QUERY_PRINT); } }
        public static bool LIMIT_QP_LOSEBTYPEANSI_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_QP_LOSEBTYPEANSI_PRINT); } }
        public static bool LIMIT_SALE_STAT_STOCKQUERY_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_SALE_STAT_STOCKQUERY_PRINT); } }
        public static bool LIMIT_EMPLOYEE_SALE_REVIEW_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_EMPLOYEE_SALE_REVIEW_PRINT); } }
        public static bool LIMIT_SALE_ORDER_SUMINFO_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_SALE_ORDER_SUMINFO_PRINT); } }
        public static bool LIMIT_SALE_ORDER_GROUPMX_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_SALE_ORDER_GROUPMX_PRINT); } }
        public static bool LIMIT_PRICEQUERY_BILL_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_PRICEQUERY_BILL_PRINT); } }
        /// <summary>
        /// The purchase-side getters start here and mirror many of the sale-side names above. Each
        /// still reads its own key, so granting a sale right leaves the matching BUY right as
        /// GetValue reports it.
        /// </summary>
        public static bool LIMIT_BUY_VCHTYPE_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_BUY_VCHTYPE_PRINT); } }
        /// <summary>
        /// The double underscore is part of both names. Searching for LIMIT_BUY_BACK_PRINT with one
        /// underscore will not find this getter.
        /// </summary>
        public static bool LIMIT_BUY_BACK__PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_BUY_BACK__PRINT); } }
        public static bool LIMIT_BUY_GOODSEXCHANGE_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_BUY_GOODSEXCHANGE_PRINT); } }
        public static bool LIMIT_GIVEME_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_GIVEME_PRINT); } }
        public static bool LIMIT_COMMISSION_BUY_SEND_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_COMMISSION_BUY_SEND_PRINT); } }
        public static bool LIMIT_COMMISSION_BUY_BACK_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_COMMISSION_BUY_BACK_PRINT); } }
        public static bool LIMIT_COMMISSION_BUY_CHANGE_PRICE_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_COMMISSION_BUY_CHANGE_PRICE_PRINT); } }
        public static bool LIMIT_COMMISSION_BUY_GATHERING_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_COMMISSION_BUY_GATHERING_PRINT); } }
        public static bool LIMIT_QP_STOCKPTYPEBUY_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_QP_STOCKPTYPEBUY_PRINT); } }
        public static bool LIMIT_PRICEQUERY_BILL_QUERY_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_PRICEQUERY_BILL_QUERY_PRINT); } }
        public static bool LIMIT_BUYORDER_SEARCH_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_BUYORDER_SEARCH_PRINT); } }
        public static bool LIMIT_BUYORDER_SUMINFO_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_BUYORDER_SUMINFO_PRINT); } }
        public static bool LIMIT_BUYORDER_MXINFO_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_BUYORDER_MXINFO_PRINT); } }
        /// <summary>
        /// The SB, SK, SJ and SGP getters are four independent lookups, matching the sale-side
        /// commission keys only by naming pattern.
        /// </summary>
        public static bool LIMIT_COMMISSION_SB_STAT_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_COMMISSION_SB_STAT_PRINT); } }
        public static bool LIMIT_COMMISSION_SK_STAT_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_COMMISSION_SK_STAT_PRINT); } }
        public static bool LIMIT_COMMISSION_SJ_STAT_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_COMMISSION_SJ_STAT_PRINT); } }
        public static bool LIMIT_COMMISSION_SGP_STAT_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_COMMISSION_SGP_STAT_PRINT); } }
        public static bool LIMIT_BUY_REPORT_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_BUY_REPORT_PRINT); } }
        public static bool LIMIT_GOODS_BUY_STAT_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_GOODS_BUY_STAT_PRINT); } }
        public static bool LIMIT_SUPPLY_BUY_STAT_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_SUPPLY_BUY_STAT_PRINT); } }
        public static bool LIMIT_GIVEME_P_VCHTYPE_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_GIVEME_P_VCHTYPE_PRINT); } }
        public static bool LIMIT_GIVEME_B_VCHTYPE_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_GIVEME_B_VCHTYPE_PRINT); } }
        public static bool LIMIT_BUY_PTYPEMONTH_QUERY_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_BUY_PTYPEMONTH_QUERY_PRINT); } }
        public static bool LIMIT_BUY_BTYPEMONTH_QUERY_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_BUY_BTYPEMONTH_QUERY_PRINT); } }
        /// <summary>
        /// This is the purchase counterpart of LIMIT_SALE_ORDER_ALERM_PRINT and passes a different
        /// key.
        /// </summary>
        public static bool LIMIT_BUY_ORDER_ALERM_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_BUY_ORDER_ALERM_PRINT); } }
        public static bool LIMIT_QP_BTYPESALEANSI_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_QP_BTYPESALEANSI_PRINT); } }
        /// <summary>
        /// The stock-movement getters start here. Each is one GetValue call on its own key, with no
        /// grouping logic in this class.
        /// </summary>
        public static bool LIMIT_ALLOT_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_ALLOT_PRINT); } }
        public static bool LIMIT_PRICE_ALLOT_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_PRICE_ALLOT_PRINT); } }
        public static bool LIMIT_STYPE_ALLOTOUT_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_STYPE_ALLOTOUT_PRINT); } }
        public static bool LIMIT_STYPE_ALLOTIN_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_STYPE_ALLOTIN_PRINT); } }
        public static bool LIMIT_LOSE_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_LOSE_PRINT); } }
        public static bool LIMIT_GET_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_GET_PRINT); } }
        /// <summary>
        /// The LEND, BORROW, LENDBACK and BORROWBACK getters read four separate keys, so returning
        /// a loan can carry a right different from recording it.
        /// </summary>
        public static bool LIMIT_LEND_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_LEND_PRINT); } }
        public static bool LIMIT_BORROW_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_BORROW_PRINT); } }
        public static bool LIMIT_LENDBACK_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_LENDBACK_PRINT); } }
        public static bool LIMIT_BORROWBACK_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_BORROWBACK_PRINT); } }
        public static bool LIMIT_PRODUCT_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_PRODUCT_PRINT); } }
        public static bool LIMIT_SERIAL_SEARCH_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_SERIAL_SEARCH_PRINT); } }
        public static bool LIMIT_SERIAL_DEAL_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_SERIAL_DEAL_PRINT); } }
        public static bool LIMIT_BORROWLENDSERIAL_SEARCH_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_BORROWLENDSERIAL_SEARCH_PRINT); } }
        public static bool LIMIT_ALLOT_QUERY_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_ALLOT_QUERY_PRINT); } }
        public static bool LIMIT_STYPE_ALLOTOUT_VCHTYPE_QUERY_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_STYPE_ALLOTOUT_VCHTYPE_QUERY_PRINT); } }
        public static bool LIMIT_STYPE_ALLOTIN_VCHTYPE_QUERY_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_STYPE_ALLOTIN_VCHTYPE_QUERY_PRINT); } }
        public static bool LIMIT_STOCKCHECK_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_STOCKCHECK_PRINT); } }
        public static bool LIMIT_LEND_SEARCH_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_LEND_SEARCH_PRINT); } }
        public static bool LIMIT_BORROW_SEARCH_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_BORROW_SEARCH_PRINT); } }
        public static bool LIMIT_LENDBORROW_SEARCH_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_LENDBORROW_SEARCH_PRINT); } }
        public static bool LIMIT_GOODS_SEARCH_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_GOODS_SEARCH_PRINT); } }
        public static bool LIMIT_QP_STOCKCARGOSPACE_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_QP_STOCKCARGOSPACE_PRINT); } }
        public static bool LIMIT_VIRTUALSTOCKSTATUS_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_VIRTUALSTOCKSTATUS_PRINT); } }
        public static bool LIMIT_GOODS_DISTRIBUTING_SEARCH_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_GOODS_DISTRIBUTING_SEARCH_PRINT); } }
        public static bool LIMIT_GOODS_COLLECT_SEARCH_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_GOODS_COLLECT_SEARCH_PRINT); } }
        /// <summary>
        /// Mixed case is part of both the property and member names. A search written all in
        /// capitals will not find this getter.
        /// </summary>
        public static bool LIMIT_GOODS_InOutStock_SEARCH_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_GOODS_InOutStock_SEARCH_PRINT); } }
        public static bool LIMIT_DIAOBO_FENBU_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_DIAOBO_FENBU_PRINT); } }
        public static bool LIMIT_MUTI_GOODS_SEAL_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_MUTI_GOODS_SEAL_PRINT); } }
        public static bool LIMIT_GOODSVALIDDATE_QUERY_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_GOODSVALIDDATE_QUERY_PRINT); } }
        public static bool LIMIT_GOODSNUMBER_TRACK_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_GOODSNUMBER_TRACK_PRINT); } }
        public static bool LIMIT_NEAR_VALIDDATE_QUERY_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_NEAR_VALIDDATE_QUERY_PRINT); } }
        public static bool LIMIT_PRODUCEMODEL_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_PRODUCEMODEL_PRINT); } }
        public static bool LIMIT_QP_PACKAGESTAT_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_QP_PACKAGESTAT_PRINT); } }
        public static bool LIMIT_QP_STOCKFLOW_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_QP_STOCKFLOW_PRINT); } }
        public static bool LIMIT_QP_STOCKPTYPEANSI_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_QP_STOCKPTYPEANSI_PRINT); } }
        /// <summary>
        /// The SET, UP and DOWN variants of QP_STOCKALERM are separate keys and can each return a
        /// different value.
        /// </summary>
        public static bool LIMIT_QP_STOCKALERM_SET_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_QP_STOCKALERM_SET_PRINT); } }
        public static bool LIMIT_QP_STOCKALERM_UP_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_QP_STOCKALERM_UP_PRINT); } }
        public static bool LIMIT_QP_STOCKALERM_DOWN_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_QP_STOCKALERM_DOWN_PRINT); } }
        /// <summary>
        /// The sale and buy invoice getters are separate lookups.
        /// </summary>
        public static bool LIMIT_INVOICE_SALEBILL_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_INVOICE_SALEBILL_PRINT); } }
        public static bool LIMIT_INVOICE_BUYBILL_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_INVOICE_BUYBILL_PRINT); } }
        /// <summary>
        /// As in LIMIT_BUY_BACK__PRINT, the double underscore appears in both the property name and
        /// the OperatorLimit member.
        /// </summary>
        public static bool LIMIT_GATHERING_ADD__PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_GATHERING_ADD__PRINT); } }
        public static bool LIMIT_GATHERING_REDUCE_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_GATHERING_REDUCE_PRINT); } }
        public static bool LIMIT_PAY_ADD_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_PAY_ADD_PRINT); } }
        public static bool LIMIT_PAY_REDUCE_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_PAY_REDUCE_PRINT); } }
        /// <summary>
        /// GATHERING, PREGATHER, PAY and PREPAY each pass their own key, so the advance variants
        /// are checked apart from the plain ones.
        /// </summary>
        public static bool LIMIT_GATHERING_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_GATHERING_PRINT); } }
        public static bool LIMIT_PREGATHER_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_PREGATHER_PRINT); } }
        public static bool LIMIT_PAY_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_PAY_PRINT); } }
        public static bool LIMIT_PREPAY_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_PREPAY_PRINT); } }
        //3.6.3报销
        public static bool LIMIT_ADVANTAGE_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_ADVANTAGE_PRINT); } }
        //3.6.4报销转款
        public static bool LIMIT_ADVANTAGE_GET_VCH_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_ADVANTAGE_GET_VCH_PRINT); } }
        //3.6.5返利
        public static bool LIMIT_PRICEPROTECT_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_PRICEPROTECT_PRINT); } }
        //3.6.6返利转款
        public static bool LIMIT_PRICEPROTECT_GET_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_PRICEPROTECT_GET_PRINT); } }
        //3.7.15售后下单-额外项目费用
        public static bool LIMIT_QP_REPAIR_INTPRICE_PRINT { get { return Limit.GetValue(OperatorLimit.LIMIT_QP_REPAIR_INTPRICE_PRINT); } }
    }
}
