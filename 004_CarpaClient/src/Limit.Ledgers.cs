/*
 * Exposes one read-only static bool per operator permission. Each property passes the
 * OperatorLimit member of the same name to the shared GetValue lookup and returns its answer. The
 * properties are grouped by the menu and screen labels above them; many screens have a base flag
 * plus _PRINT and _EXPORT companions, and some also have create, edit or delete flags. No getter
 * combines keys, stores a result or reads another getter, so they can be read in any order and
 * each read calls GetValue again. A caller that needs, say, both query and export rights must test
 * both properties itself.
 */
namespace CarpaClient {

    using Galbenia.Windows.Controls;

    using CarpaServer.Common.Proxy;

    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;


    using Galbenia.Windows.Common;








    public partial class Limit: IClientCacheConsumer {
        //主菜单【库存报表】
        //[进销存报表]分析表
        public static bool LIMT_TIMEWORK_LEVEALDATA_PRINT {
            // This property and its key both begin with LIMT_ rather than LIMIT_. A text search
            // for LIMIT_TIMEWORK finds the holiday-attendance flags further down but not these two
            // report flags.
            get {
                return GetValue(OperatorLimit.LIMT_TIMEWORK_LEVEALDATA_PRINT);
            }
        }
        //[进销存报表]分析表
        public static bool LIMT_TIMEWORK_LEVEALDATA_EXPORT {
            // Export is read through its own key, independent of the print flag above. If GetValue
            // answers true for LIMT_TIMEWORK_LEVEALDATA_EXPORT and false for the _PRINT key, a
            // report can allow export while refusing print, and nothing here prevents that.
            get {
                return GetValue(OperatorLimit.LIMT_TIMEWORK_LEVEALDATA_EXPORT);
            }
        }
        //------------------------------------------
        //主菜单【车务管理】
        //[票据管理]
        //[过路过路桥费]查询权限
        public static bool LIMIT_AUTO_USEBILL {
            // This is the base flag of its group. The _LOAD, _PRINT and _EXPORT getters below
            // never consult it, so a screen that opens on this flag must still read each companion
            // before enabling its button.
            get {
                return GetValue(OperatorLimit.LIMIT_AUTO_USEBILL);
            }
        }
        //[过路过路桥费]录入权限
        public static bool LIMIT_AUTO_USEBILL_LOAD {
            // Worked case: if GetValue answers false for LIMIT_AUTO_USEBILL and true for
            // LIMIT_AUTO_USEBILL_LOAD, this getter still returns true because it reads only its
            // own key. Keeping entry behind the query right is up to the caller.
            get {
                return GetValue(OperatorLimit.LIMIT_AUTO_USEBILL_LOAD);
            }
        }
        //[过路过路桥费]打印权限
        public static bool LIMIT_AUTO_USEBILL_PRINT {
            get {
                return GetValue(OperatorLimit.LIMIT_AUTO_USEBILL_PRINT);
            }
        }
        //[过路过路桥费]导出权限
        public static bool LIMIT_AUTO_USEBILL_EXPORT {
            // There is no setter, so code cannot grant a right by assigning to this property;
            // Limit.LIMIT_AUTO_USEBILL_EXPORT = true does not compile. Any change must come from
            // what GetValue reads.
            get {
                return GetValue(OperatorLimit.LIMIT_AUTO_USEBILL_EXPORT);
            }
        }
        //[费用单据]查询权限
        public static bool LIMIT_AUTO_EXPENSE_BILL {
            // The property is static and none of these getters touches instance state, so screens
            // can test Limit.LIMIT_AUTO_EXPENSE_BILL without holding a Limit object, even though
            // the class also implements IClientCacheConsumer.
            get {
                return GetValue(OperatorLimit.LIMIT_AUTO_EXPENSE_BILL);
            }
        }
        //[费用单据]录入权限
        public static bool LIMIT_AUTO_EXPENSE_BILL_LOAD {
            get {
                return GetValue(OperatorLimit.LIMIT_AUTO_EXPENSE_BILL_LOAD);
            }
        }
        //[费用单据]打印权限
        public static bool LIMIT_AUTO_EXPENSE_BILL_PRINT {
            get {
                return GetValue(OperatorLimit.LIMIT_AUTO_EXPENSE_BILL_PRINT);
            }
        }
        //[费用单据]导出权限
        public static bool LIMIT_AUTO_EXPENSE_BILL_EXPORT {
            get {
                return GetValue(OperatorLimit.LIMIT_AUTO_EXPENSE_BILL_EXPORT);
            }
        }
        //[档案管理]
        //[车辆档案]查询权限
        public static bool LIMIT_AUTO_CARINFO {
            // This group uses the _NEW, _EDIT and _DEL suffixes. Other groups in this class use
            // _ADD, _ADDNEW, _DELETE or an EDIT joined to the name without an underscore, so
            // searching for one suffix misses matching rights elsewhere.
            get {
                return GetValue(OperatorLimit.LIMIT_AUTO_CARINFO);
            }
        }
        //[车辆档案]新建权限
        public static bool LIMIT_AUTO_CARINFO_NEW {
            get {
                return GetValue(OperatorLimit.LIMIT_AUTO_CARINFO_NEW);
            }
        }
        //[车辆档案]修改权限
        public static bool LIMIT_AUTO_CARINFO_EDIT {
            get {
                return GetValue(OperatorLimit.LIMIT_AUTO_CARINFO_EDIT);
            }
        }
        //[车辆档案]删除权限
        public static bool LIMIT_AUTO_CARINFO_DEL {
            // Delete has its own key, so a user may be allowed to edit a record but refused
            // deletion. A screen that hides the delete button only when _EDIT is false would
            // ignore this flag.
            get {
                return GetValue(OperatorLimit.LIMIT_AUTO_CARINFO_DEL);
            }
        }
        //[车辆档案]打印权限
        public static bool LIMIT_AUTO_CARINFO_PRINT {
            get {
                return GetValue(OperatorLimit.LIMIT_AUTO_CARINFO_PRINT);
            }
        }
        //[车辆档案]导出权限
        public static bool LIMIT_AUTO_CARINFO_EXPORT {
            get {
                return GetValue(OperatorLimit.LIMIT_AUTO_CARINFO_EXPORT);
            }
        }
        //[费用项目设置]查询权限
        public static bool LIMIT_AUTO_CAREXPENSE_TYPE {
            // The name and the key are spelled alike in every getter. If a block is copied and
            // only the property name is changed, it still compiles, and two properties then report
            // the same right. Edit name and key together.
            get {
                return GetValue(OperatorLimit.LIMIT_AUTO_CAREXPENSE_TYPE);
            }
        }
        //[费用项目设置]新建权限
        public static bool LIMIT_AUTO_CAREXPENSE_TYPE_NEW {
            get {
                return GetValue(OperatorLimit.LIMIT_AUTO_CAREXPENSE_TYPE_NEW);
            }
        }
        //[费用项目设置]修改权限
        public static bool LIMIT_AUTO_CAREXPENSE_TYPE_EDIT {
            get {
                return GetValue(OperatorLimit.LIMIT_AUTO_CAREXPENSE_TYPE_EDIT);
            }
        }
        //[费用项目设置]删除权限
        public static bool LIMIT_AUTO_CAREXPENSE_TYPE_DEL {
            get {
                return GetValue(OperatorLimit.LIMIT_AUTO_CAREXPENSE_TYPE_DEL);
            }
        }
        //[费用项目设置]打印权限
        public static bool LIMIT_AUTO_CAREXPENSE_TYPE_PRINT {
            get {
                return GetValue(OperatorLimit.LIMIT_AUTO_CAREXPENSE_TYPE_PRINT);
            }
        }
        //[费用项目设置]导出权限
        public static bool LIMIT_AUTO_CAREXPENSE_TYPE_EXPORT {
            get {
                return GetValue(OperatorLimit.LIMIT_AUTO_CAREXPENSE_TYPE_EXPORT);
            }
        }
        //[车务报表]
        //[过路过路桥费明细]查询权限
        public static bool LIMIT_AUTO_USE_INFO {
            // This report group declares only query, print and export flags. Its print and export
            // getters read their own keys and do not require this query flag to be true.
            get {
                return GetValue(OperatorLimit.LIMIT_AUTO_USE_INFO);
            }
        }
        //[过路过路桥费明细]打印权限
        public static bool LIMIT_AUTO_USE_INFO_PRINT {
            get {
                return GetValue(OperatorLimit.LIMIT_AUTO_USE_INFO_PRINT);
            }
        }
        //[过路过路桥费明细]导出权限
        public static bool LIMIT_AUTO_USE_INFO_EXPORT {
            get {
                return GetValue(OperatorLimit.LIMIT_AUTO_USE_INFO_EXPORT);
            }
        }
        //[费用明细统计]查询权限
        public static bool LIMIT_AUTO_EXPENSE_INFO {
            // Each read calls GetValue again. Code that tests this flag for many rows can read it
            // once into a local, which gives one consistent answer for the whole pass even if
            // GetValue's source changes meanwhile.
            get {
                return GetValue(OperatorLimit.LIMIT_AUTO_EXPENSE_INFO);
            }
        }
        //[费用明细统计]打印权限
        public static bool LIMIT_AUTO_EXPENSE_INFO_PRINT {
            get {
                return GetValue(OperatorLimit.LIMIT_AUTO_EXPENSE_INFO_PRINT);
            }
        }
        //[费用明细统计]导出权限
        public static bool LIMIT_AUTO_EXPENSE_INFO_EXPORT {
            get {
                return GetValue(OperatorLimit.LIMIT_AUTO_EXPENSE_INFO_EXPORT);
            }
        }

        //------------------------------------------
        //主菜单【综合管理】
        //[工时管理]
        //[节假日考勤设置]打印权限
        public static bool LIMIT_TIMEWORK_HOLODY_SET_PRINT {
            // In this group the print and export flags come before _NEW, _EDIT and _DEL. Their
            // order in the file has no runtime effect, because no getter depends on another.
            get {
                return GetValue(OperatorLimit.LIMIT_TIMEWORK_HOLODY_SET_PRINT);
            }
        }
        //[节假日考勤设置]导出权限
        public static bool LIMIT_TIMEWORK_HOLODY_SET_EXPORT {
            get {
                return GetValue(OperatorLimit.LIMIT_TIMEWORK_HOLODY_SET_EXPORT);
            }
        }
        //[节假日考勤设置]新建权限
        public static bool LIMIT_TIMEWORK_HOLODY_SET_NEW {
            // Creating holiday settings is a separate key from editing them. With GetValue true
            // for _EDIT and false here, a user can change existing entries but not add new ones.
            get {
                return GetValue(OperatorLimit.LIMIT_TIMEWORK_HOLODY_SET_NEW);
            }
        }
        //[节假日考勤设置]修改权限
        public static bool LIMIT_TIMEWORK_HOLODY_SET_EDIT {
            get {
                return GetValue(OperatorLimit.LIMIT_TIMEWORK_HOLODY_SET_EDIT);
            }
        }
        //[节假日考勤设置]删除权限
        public static bool LIMIT_TIMEWORK_HOLODY_SET_DEL {
            get {
                return GetValue(OperatorLimit.LIMIT_TIMEWORK_HOLODY_SET_DEL);
            }
        }
        //[增值税发票]
        //[增值税发票]查询权限
        public static bool LIMIT_QP_INVOICE_SALEBILL {
            // The invoice group mixes spellings: _PRINT and _EXPORT follow an underscore, the edit
            // and view rights are SALEBILLEDIT and SALEBILLVIEW written as one word, and batch
            // void is LIMIT_QP_INVOICE_MULDEL with no SALEBILL part.
            get {
                return GetValue(OperatorLimit.LIMIT_QP_INVOICE_SALEBILL);
            }
        }
        //[增值税发票]打印权限（列印）
        public static bool LIMIT_QP_INVOICE_SALEBILL_PRINT {
            get {
                return GetValue(OperatorLimit.LIMIT_QP_INVOICE_SALEBILL_PRINT);
            }
        }
        //[增值税发票]导出权限（打包下载）
        public static bool LIMIT_QP_INVOICE_SALEBILL_EXPORT {
            get {
                return GetValue(OperatorLimit.LIMIT_QP_INVOICE_SALEBILL_EXPORT);
            }
        }
        //[增值税发票]单据修改权限
        public static bool LIMIT_QP_INVOICE_SALEBILLEDIT {
            get {
                return GetValue(OperatorLimit.LIMIT_QP_INVOICE_SALEBILLEDIT);
            }
        }
        //[增值税发票]单据查看权限
        public static bool LIMIT_QP_INVOICE_SALEBILLVIEW {
            // Viewing one document and querying the list use separate keys. With GetValue true for
            // LIMIT_QP_INVOICE_SALEBILL and false here, a user can see the invoice list but is
            // refused the single-document view.
            get {
                return GetValue(OperatorLimit.LIMIT_QP_INVOICE_SALEBILLVIEW);
            }
        }
        //[增值税发票]批量作废权限
        public static bool LIMIT_QP_INVOICE_MULDEL {
            // The batch action is gated only by this key. Neither per-document edit rights nor the
            // base query flag affect what this getter returns.
            get {
                return GetValue(OperatorLimit.LIMIT_QP_INVOICE_MULDEL);
            }
        }
        
        //------------------------------------------
        #region
        //主菜单【基础设置】
        //[基础资料]
        public static bool LIMIT_BASE_SET_USERCODETOENTRYCODE {
            // The unnamed #region opened above runs to the end of the class. Collapsing it in the
            // editor hides every property from here down, across all the later menu groups.
            get {
                return GetValue(OperatorLimit.LIMIT_BASE_SET_USERCODETOENTRYCODE);
            }
        }


        //[人员管理]
        //[员工组管理]权限
        public static bool LIMIT_EMPLOYEE_GROUP_MANAGE {
            // This base flag does not decide the add, edit and delete rights that follow. Each of
            // them is read from its own key.
            get {
                return GetValue(OperatorLimit.LIMIT_EMPLOYEE_GROUP_MANAGE);
            }
        }
        /// <summary>
        /// No label sits above this property or the next two; they belong to the employee-group
        /// block only by position. They use _ADD where other groups use _NEW.
        /// </summary>
        public static bool LIMIT_EMPLOYEE_GROUP_MANAGE_ADD {
            get {
                return GetValue(OperatorLimit.LIMIT_EMPLOYEE_GROUP_MANAGE_ADD);
            }
        }
        public static bool LIMIT_EMPLOYEE_GROUP_MANAGE_EDIT {
            get {
                return GetValue(OperatorLimit.LIMIT_EMPLOYEE_GROUP_MANAGE_EDIT);
            }
        }
        /// <summary>
        /// Worked case: with GetValue true for LIMIT_EMPLOYEE_GROUP_MANAGE and
        /// LIMIT_EMPLOYEE_GROUP_MANAGE_EDIT but false here, a user can manage and edit groups yet
        /// gets false when trying to delete one.
        /// </summary>
        public static bool LIMIT_EMPLOYEE_GROUP_MANAGE_DEL {
            get {
                return GetValue(OperatorLimit.LIMIT_EMPLOYEE_GROUP_MANAGE_DEL);
            }
        }
        //------------------------------------------
        //主菜单【客商资料】
        //收货单位档案
        //查询权限
        public static bool LIMIT_BTYPE_CONSIGNEE_QUERY {
            // This general query flag does not cover the two flags below, which have no label
            // comment and sit in this block only by position.
            get {
                return GetValue(OperatorLimit.LIMIT_BTYPE_CONSIGNEE_QUERY);
            }
        }
        /// <summary>
        /// The phone query right is its own key. True for LIMIT_BTYPE_CONSIGNEE_QUERY alone does
        /// not make this property true, so code that shows the phone must test this flag as well.
        /// </summary>
        public static bool LIMIT_BTYPE_CONSIGNEETEL_QUERY {
            get {
                return GetValue(OperatorLimit.LIMIT_BTYPE_CONSIGNEETEL_QUERY);
            }
        }
        /// <summary>
        /// The address flag works the same way as the phone flag above: it has its own key and is
        /// independent of both neighbours.
        /// </summary>
        public static bool LIMIT_BTYPE_CONSIGNEEADDRESS_QUERY {
            get {
                return GetValue(OperatorLimit.LIMIT_BTYPE_CONSIGNEEADDRESS_QUERY);
            }
        }

        //客商资料报表
        //客商销售统计
        public static bool LIMIT_NVIP_SALEINFO_SUM {
            // The base flag and its two companions below are independent keys. For example, print
            // can be true while this query flag is false.
            get {
                return GetValue(OperatorLimit.LIMIT_NVIP_SALEINFO_SUM);
            }
        }
        public static bool LIMIT_NVIP_SALEINFO_SUM_PRINT {
            get {
                return GetValue(OperatorLimit.LIMIT_NVIP_SALEINFO_SUM_PRINT);
            }
        }
        public static bool LIMIT_NVIP_SALEINFO_SUM_EXPORT {
            get {
                return GetValue(OperatorLimit.LIMIT_NVIP_SALEINFO_SUM_EXPORT);
            }
        }


        //------------------------------------------
        //资料管理
        //商品档案添加
        //属性权限
        public static bool LIMIT_PTYPE_PROPERTY_QUERY {
            // Every LIMIT_PTYPE_*_QUERY flag in this block reads a separate key, one per label. A
            // screen that enforces them must read the flag that belongs to each item it shows.
            get {
                return GetValue(OperatorLimit.LIMIT_PTYPE_PROPERTY_QUERY);
            }
        }
        //件数权限
        public static bool LIMIT_PTYPE_PACKAGEQTY_QUERY {
            get {
                return GetValue(OperatorLimit.LIMIT_PTYPE_PACKAGEQTY_QUERY);
            }
        }
        //单位权限
        public static bool LIMIT_PTYPE_WEIGHT_QUERY {
            get {
                return GetValue(OperatorLimit.LIMIT_PTYPE_WEIGHT_QUERY);
            }
        }
        //栋爱性能权限
        public static bool LIMIT_PTYPE_TAXNUMBER_QUERY {
            // The result comes from the LIMIT_PTYPE_TAXNUMBER_QUERY key passed in the call.
            // Changing the label above has no effect on what this getter returns.
            get {
                return GetValue(OperatorLimit.LIMIT_PTYPE_TAXNUMBER_QUERY);
            }
        }
        //税率权限
        public static bool LIMIT_PTYPE_TAXRATE_QUERY {
            get {
                return GetValue(OperatorLimit.LIMIT_PTYPE_TAXRATE_QUERY);
            }
        }
        //销售名称权限
        public static bool LIMIT_PTYPE_BFULLNAME_QUERY {
            get {
                return GetValue(OperatorLimit.LIMIT_PTYPE_BFULLNAME_QUERY);
            }
        }
        //商品档单权限
        public static bool LIMIT_PTYPE_FCUNIT_QUERY {
            get {
                return GetValue(OperatorLimit.LIMIT_PTYPE_FCUNIT_QUERY);
            }
        }
        //商品单价权限
        public static bool LIMIT_PTYPE_FCPRICE_QUERY {
            get {
                return GetValue(OperatorLimit.LIMIT_PTYPE_FCPRICE_QUERY);
            }
        }
        //积分权限
        public static bool LIMIT_PTYPE_INTEGRAL_QUERY {
            get {
                return GetValue(OperatorLimit.LIMIT_PTYPE_INTEGRAL_QUERY);
            }
        }

        //参数再单据查看进销价权限
        public static bool LIMIT_CHECKRECPRICE {
            // This flag stands alone in its own block, with no print or export companion.
            get {
                return GetValue(OperatorLimit.LIMIT_CHECKRECPRICE);
            }
        }

        //------------------------------------------
        //用户管理
        //用户添加权限
        public static bool LIMIT_USERCONFIG_OPERATOR_ADD {
            // Adding operators, deleting them and changing their rights are three separate keys
            // below. True here grants nothing about the other two.
            get {
                return GetValue(OperatorLimit.LIMIT_USERCONFIG_OPERATOR_ADD);
            }
        }
        //删除用户权限
        public static bool LIMIT_USERCONFIG_OPERATOR_DEL {
            get {
                return GetValue(OperatorLimit.LIMIT_USERCONFIG_OPERATOR_DEL);
            }
        }
        //修改用户权限权限
        public static bool LIMIT_USERCONFIG_OPERATOR_MODIFY_LIMIT {
            get {
                return GetValue(OperatorLimit.LIMIT_USERCONFIG_OPERATOR_MODIFY_LIMIT);
            }
        }
        //复制用户权限权限
        public static bool LIMIT_USERCONFIG_OPERATOR_LIMIT_COPY {
            // Copying rights is a separate key from modifying them, so
            // LIMIT_USERCONFIG_OPERATOR_MODIFY_LIMIT being true does not make this property true.
            get {
                return GetValue(OperatorLimit.LIMIT_USERCONFIG_OPERATOR_LIMIT_COPY);
            }
        }
        //设定批量授权范围权限
        public static bool LIMIT_USERCONFIG_OPERATOR_SET_MULRANGE {
            get {
                return GetValue(OperatorLimit.LIMIT_USERCONFIG_OPERATOR_SET_MULRANGE);
            }
        }
        //设置登入权限权限
        public static bool LIMIT_USERCONFIG_OPERATOR_LOGINLIMIT {
            get {
                return GetValue(OperatorLimit.LIMIT_USERCONFIG_OPERATOR_LOGINLIMIT);
            }
        }
        //IP管理与登入权限权限
        public static bool LIMIT_USERCONFIG_OPERATOR_IP_MANAGE {
            // This key covers IP management and login. Clearing IP control has its own flag
            // further down.
            get {
                return GetValue(OperatorLimit.LIMIT_USERCONFIG_OPERATOR_IP_MANAGE);
            }
        }
        //单据报表权限权限
        public static bool LIMIT_USERCONFIG_OPERATOR_BILLREPORT_CONTROL {
            get {
                return GetValue(OperatorLimit.LIMIT_USERCONFIG_OPERATOR_BILLREPORT_CONTROL);
            }
        }
        //打印记录权限
        public static bool LIMIT_USERCONFIG_OPERATOR_PRINTRECORD {
            get {
                return GetValue(OperatorLimit.LIMIT_USERCONFIG_OPERATOR_PRINTRECORD);
            }
        }
        //用户目录权限
        public static bool LIMIT_USERCONFIG_OPERATOR_USERGROUP {
            get {
                return GetValue(OperatorLimit.LIMIT_USERCONFIG_OPERATOR_USERGROUP);
            }
        }
        //清除IP控制权限
        public static bool LIMIT_USERCONFIG_OPERATOR_IP_MANAGE_CLEAR {
            // Worked case: with GetValue true for LIMIT_USERCONFIG_OPERATOR_IP_MANAGE and false
            // here, a user can manage IP settings but this getter reports false for clearing them.
            get {
                return GetValue(OperatorLimit.LIMIT_USERCONFIG_OPERATOR_IP_MANAGE_CLEAR);
            }
        }


        //------------------------------------------
        //库存报表
        //品种案例查询
        public static bool LIMIT_SINGLE_PTYPE_ANLI_QUERY {
            // This group adds _PRINT and _EXPORT after the full ..._QUERY name. The FX, JY_SUM and
            // YSYF_TOTAL groups below follow the same pattern.
            get {
                return GetValue(OperatorLimit.LIMIT_SINGLE_PTYPE_ANLI_QUERY);
            }
        }
        public static bool LIMIT_SINGLE_PTYPE_ANLI_QUERY_PRINT {
            get {
                return GetValue(OperatorLimit.LIMIT_SINGLE_PTYPE_ANLI_QUERY_PRINT);
            }
        }
        public static bool LIMIT_SINGLE_PTYPE_ANLI_QUERY_EXPORT {
            get {
                return GetValue(OperatorLimit.LIMIT_SINGLE_PTYPE_ANLI_QUERY_EXPORT);
            }
        }
        //客商销售分析
        public static bool LIMIT_PTYPE_SALETYPE_FX_QUERY {
            // The label above covers this property and the two after it, which are listed without
            // labels. All three read independent keys.
            get {
                return GetValue(OperatorLimit.LIMIT_PTYPE_SALETYPE_FX_QUERY);
            }
        }
        public static bool LIMIT_PTYPE_SALETYPE_FX_QUERY_PRINT {
            get {
                return GetValue(OperatorLimit.LIMIT_PTYPE_SALETYPE_FX_QUERY_PRINT);
            }
        }
        public static bool LIMIT_PTYPE_SALETYPE_FX_QUERY_EXPORT {
            get {
                return GetValue(OperatorLimit.LIMIT_PTYPE_SALETYPE_FX_QUERY_EXPORT);
            }
        }
        //业务员销售分析查询
        public static bool LIMIT_EMPLOYEE_SALETYPE_FX_QUERY {
            get {
                return GetValue(OperatorLimit.LIMIT_EMPLOYEE_SALETYPE_FX_QUERY);
            }
        }
        public static bool LIMIT_EMPLOYEE_SALETYPE_FX_QUERY_PRINT {
            get {
                return GetValue(OperatorLimit.LIMIT_EMPLOYEE_SALETYPE_FX_QUERY_PRINT);
            }
        }
        public static bool LIMIT_EMPLOYEE_SALETYPE_FX_QUERY_EXPORT {
            get {
                return GetValue(OperatorLimit.LIMIT_EMPLOYEE_SALETYPE_FX_QUERY_EXPORT);
            }
        }
        //品种进销存案例查询
        public static bool LIMIT_SINGLE_PTYPE_ANLI_BUY_QUERY {
            // Although _BUY shares a prefix with LIMIT_SINGLE_PTYPE_ANLI_QUERY above, it is a
            // different key. Holding one right does not imply the other.
            get {
                return GetValue(OperatorLimit.LIMIT_SINGLE_PTYPE_ANLI_BUY_QUERY);
            }
        }
        public static bool LIMIT_SINGLE_PTYPE_ANLI_BUY_QUERY_PRINT {
            get {
                return GetValue(OperatorLimit.LIMIT_SINGLE_PTYPE_ANLI_BUY_QUERY_PRINT);
            }
        }
        public static bool LIMIT_SINGLE_PTYPE_ANLI_BUY_QUERY_EXPORT {
            get {
                return GetValue(OperatorLimit.LIMIT_SINGLE_PTYPE_ANLI_BUY_QUERY_EXPORT);
            }
        }
        //往来明细统计表查询权限
        public static bool LIMIT_STOCK_JY_SUM_QUERY {
            get {
                return GetValue(OperatorLimit.LIMIT_STOCK_JY_SUM_QUERY);
            }
        }
        public static bool LIMIT_STOCK_JY_SUM_QUERY_PRINT {
            get {
                return GetValue(OperatorLimit.LIMIT_STOCK_JY_SUM_QUERY_PRINT);
            }
        }
        public static bool LIMIT_STOCK_JY_SUM_QUERY_EXPORT {
            get {
                return GetValue(OperatorLimit.LIMIT_STOCK_JY_SUM_QUERY_EXPORT);
            }
        }
        //往来明细表查询权限
        public static bool LIMIT_YSYF_TOTAL_QUERY {
            get {
                return GetValue(OperatorLimit.LIMIT_YSYF_TOTAL_QUERY);
            }
        }
        public static bool LIMIT_YSYF_TOTAL_QUERY_PRINT {
            get {
                return GetValue(OperatorLimit.LIMIT_YSYF_TOTAL_QUERY_PRINT);
            }
        }
        public static bool LIMIT_YSYF_TOTAL_QUERY_EXPORT {
            get {
                return GetValue(OperatorLimit.LIMIT_YSYF_TOTAL_QUERY_EXPORT);
            }
        }
        //客户生日汇总表权限
        public static bool LIMIT_NVIP_BIRTHDAY {
            // The base name here has no _QUERY suffix. Its companions append _PRINT and _EXPORT
            // directly, giving LIMIT_NVIP_BIRTHDAY_PRINT.
            get {
                return GetValue(OperatorLimit.LIMIT_NVIP_BIRTHDAY);
            }
        }
        public static bool LIMIT_NVIP_BIRTHDAY_PRINT {
            get {
                return GetValue(OperatorLimit.LIMIT_NVIP_BIRTHDAY_PRINT);
            }
        }
        public static bool LIMIT_NVIP_BIRTHDAY_EXPORT {
            get {
                return GetValue(OperatorLimit.LIMIT_NVIP_BIRTHDAY_EXPORT);
            }
        }
        //货款异常统计表权限
        public static bool LIMIT_STOCKAGE_ANALYSE_DETAIL_QUERY {
            // The base flag ends in _QUERY but its companions drop it, giving
            // LIMIT_STOCKAGE_ANALYSE_DETAIL_PRINT rather than ..._QUERY_PRINT. The GOODS_SEARCH,
            // VIRTUALSTOCKSTATUS and MUTI_GOODS_SEAL groups below are spelled the same way.
            get {
                return GetValue(OperatorLimit.LIMIT_STOCKAGE_ANALYSE_DETAIL_QUERY);
            }
        }
        public static bool LIMIT_STOCKAGE_ANALYSE_DETAIL_PRINT {
            get {
                return GetValue(OperatorLimit.LIMIT_STOCKAGE_ANALYSE_DETAIL_PRINT);
            }
        }
        public static bool LIMIT_STOCKAGE_ANALYSE_DETAIL_EXPORT {
            get {
                return GetValue(OperatorLimit.LIMIT_STOCKAGE_ANALYSE_DETAIL_EXPORT);
            }
        }
        //存货查询权限
        public static bool LIMIT_GOODS_SEARCH_DETAIL_QUERY {
            get {
                return GetValue(OperatorLimit.LIMIT_GOODS_SEARCH_DETAIL_QUERY);
            }
        }
        public static bool LIMIT_GOODS_SEARCH_DETAIL_PRINT {
            get {
                return GetValue(OperatorLimit.LIMIT_GOODS_SEARCH_DETAIL_PRINT);
            }
        }
        public static bool LIMIT_GOODS_SEARCH_DETAIL_EXPORT {
            get {
                return GetValue(OperatorLimit.LIMIT_GOODS_SEARCH_DETAIL_EXPORT);
            }
        }
        //虚拟库存状态查询权限
        public static bool LIMIT_VIRTUALSTOCKSTATUS_DETAIL_QUERY {
            // As in the other report groups, the _PRINT and _EXPORT getters below read their own
            // keys and do not require this query flag to be true.
            get {
                return GetValue(OperatorLimit.LIMIT_VIRTUALSTOCKSTATUS_DETAIL_QUERY);
            }
        }
        public static bool LIMIT_VIRTUALSTOCKSTATUS_DETAIL_PRINT {
            get {
                return GetValue(OperatorLimit.LIMIT_VIRTUALSTOCKSTATUS_DETAIL_PRINT);
            }
        }
        public static bool LIMIT_VIRTUALSTOCKSTATUS_DETAIL_EXPORT {
            get {
                return GetValue(OperatorLimit.LIMIT_VIRTUALSTOCKSTATUS_DETAIL_EXPORT);
            }
        }
        //货款商品日进销存查询
        public static bool LIMIT_MUTI_GOODS_SEAL_DETAIL_QUERY {
            get {
                return GetValue(OperatorLimit.LIMIT_MUTI_GOODS_SEAL_DETAIL_QUERY);
            }
        }
        public static bool LIMIT_MUTI_GOODS_SEAL_DETAIL_PRINT {
            get {
                return GetValue(OperatorLimit.LIMIT_MUTI_GOODS_SEAL_DETAIL_PRINT);
            }
        }
        public static bool LIMIT_MUTI_GOODS_SEAL_DETAIL_EXPORT {
            get {
                return GetValue(OperatorLimit.LIMIT_MUTI_GOODS_SEAL_DETAIL_EXPORT);
            }
        }


        //------------------------------------------
        //财务管理
        //单据查看权限
        //现金流游量基础数据
        public static bool LIMIT_CASHFLOW_BASE {
            // This flag has no print or export companion and is read like every other flag,
            // through one GetValue call on its own key.
            get {
                return GetValue(OperatorLimit.LIMIT_CASHFLOW_BASE);
            }
        }
        //跨期退货冲差
        public static bool LIMIT_RETURNSWAP {
            // The base flag does not cover the _BEYONDPEROID_PASS right below. A caller needs both
            // results to allow that case.
            get {
                return GetValue(OperatorLimit.LIMIT_RETURNSWAP);
            }
        }
        /// <summary>
        /// Worked case: with GetValue true for LIMIT_RETURNSWAP and false here, this getter returns
        /// false, so only the base right is reported to callers.
        /// </summary>
        public static bool LIMIT_RETURNSWAP_BEYONDPEROID_PASS {
            get {
                return GetValue(OperatorLimit.LIMIT_RETURNSWAP_BEYONDPEROID_PASS);
            }
        }

        //凭证设置
        public static bool LIMIT_VOUCHER_BASE {
            // VOUCHER and VOURCH are separate members that read separate keys: LIMIT_VOUCHER_BASE
            // here, LIMIT_VOURCH_BILL further down. Picking the wrong spelling still compiles and
            // checks another right.
            get {
                return GetValue(OperatorLimit.LIMIT_VOUCHER_BASE);
            }
        }
        //货币设置
        public static bool LIMIT_CURRENCY_BASE {
            get {
                return GetValue(OperatorLimit.LIMIT_CURRENCY_BASE);
            }
        }
        //结算方式设置
        public static bool LIMIT_BALANCETYPE_BASE {
            get {
                return GetValue(OperatorLimit.LIMIT_BALANCETYPE_BASE);
            }
        }
        //审核模板设置
        public static bool LIMIT_AUDITTEMPLATE_BASE {
            get {
                return GetValue(OperatorLimit.LIMIT_AUDITTEMPLATE_BASE);
            }
        }
        //科目设置
        public static bool LIMIT_ACCOUNT_BASE {
            get {
                return GetValue(OperatorLimit.LIMIT_ACCOUNT_BASE);
            }
        }
        //凭证设置
        //增加新凭证
        public static bool LIMIT_VOUCHER_BASE_ADDNEW {
            // Voucher settings use _ADDNEW for creation, not _NEW or _ADD as in other groups. The
            // currency and settlement-type groups below do the same.
            get {
                return GetValue(OperatorLimit.LIMIT_VOUCHER_BASE_ADDNEW);
            }
        }
        //修改凭证
        public static bool LIMIT_VOUCHER_BASE_EDIT {
            get {
                return GetValue(OperatorLimit.LIMIT_VOUCHER_BASE_EDIT);
            }
        }
        //删除凭证
        public static bool LIMIT_VOUCHER_BASE_DELETE {
            // This group spells deletion as _DELETE rather than _DEL. Searching only for _DEL
            // still matches it, but searching for _DELETE misses the _DEL flags elsewhere.
            get {
                return GetValue(OperatorLimit.LIMIT_VOUCHER_BASE_DELETE);
            }
        }
        //货币设置
        //增加新货币
        public static bool LIMIT_CURRENCY_BASE_ADDNEW {
            get {
                return GetValue(OperatorLimit.LIMIT_CURRENCY_BASE_ADDNEW);
            }
        }
        //修改货币
        public static bool LIMIT_CURRENCY_BASE_EDIT {
            get {
                return GetValue(OperatorLimit.LIMIT_CURRENCY_BASE_EDIT);
            }
        }
        //删除货币
        public static bool LIMIT_CURRENCY_BASE_DELETE {
            get {
                return GetValue(OperatorLimit.LIMIT_CURRENCY_BASE_DELETE);
            }
        }
        //结算方式设置
        //增加新结算方式
        public static bool LIMIT_BALANCETYPE_BASE_ADDNEW {
            // The settlement-type group lists _ADDNEW and _EDIT, each read from its own key.
            get {
                return GetValue(OperatorLimit.LIMIT_BALANCETYPE_BASE_ADDNEW);
            }
        }
        //修改结算方式
        public static bool LIMIT_BALANCETYPE_BASE_EDIT {
            get {
                return GetValue(OperatorLimit.LIMIT_BALANCETYPE_BASE_EDIT);
            }
        }

        //凭证查询
        //连续打印
        public static bool LIMIT_VCH_SEARCH_CONTINOUSPRINT {
            // Continuous print uses the VCH prefix, which differs from the VOURCH_SEARCH flags
            // below. Both are read from their own keys.
            get {
                return GetValue(OperatorLimit.LIMIT_VCH_SEARCH_CONTINOUSPRINT);
            }
        }
        //------------------------------------------
        //单据管理

        //管理功能
        //查看客商往来账单据明细
        public static bool LIMIT_BILL_BTYPEDETAIL {
            get {
                return GetValue(OperatorLimit.LIMIT_BILL_BTYPEDETAIL);
            }
        }
        //增加打印次数
        public static bool LIMIT_BILL_ADDPRINTCOUNT {
            // Adding to the print count is a single flag of its own, independent of any group's
            // _PRINT flag.
            get {
                return GetValue(OperatorLimit.LIMIT_BILL_ADDPRINTCOUNT);
            }
        }
        //批量售价调整
        public static bool LIMIT_STYPEPRICE_IMPORT {
            get {
                return GetValue(OperatorLimit.LIMIT_STYPEPRICE_IMPORT);
            }
        }
        //复制单据
        public static bool LIMIT_STYPEPRICE_COPY {
            // This key shares the STYPEPRICE prefix with the batch price flag above but is a
            // different key, and the result comes from the key passed in the call.
            get {
                return GetValue(OperatorLimit.LIMIT_STYPEPRICE_COPY);
            }
        }
        //商品档案添加
        public static bool LIMIT_PTYPE_FREEITEM {
            get {
                return GetValue(OperatorLimit.LIMIT_PTYPE_FREEITEM);
            }
        }
       
        //凭证录入
        //凭证单据
        public static bool LIMIT_VOURCH_BILL {
            get {
                return GetValue(OperatorLimit.LIMIT_VOURCH_BILL);
            }
        }
        /// <summary>
        /// Approval of voucher bills is its own key. True for LIMIT_VOURCH_BILL does not make this
        /// property true.
        /// </summary>
        public static bool LIMIT_VOURCH_BILL_PASS {
            get {
                return GetValue(OperatorLimit.LIMIT_VOURCH_BILL_PASS);
            }
        }
        /// <summary>
        /// Here LOAD comes before the rest of the name, whereas the toll group uses a _LOAD suffix.
        /// A search for _LOAD will not find this flag.
        /// </summary>
        public static bool LIMIT_LOAD_VOURCH_BILL {
            get {
                return GetValue(OperatorLimit.LIMIT_LOAD_VOURCH_BILL);
            }
        }

        public static bool LIMIT_VOURCH_BILL_PRINT {
            get {
                return GetValue(OperatorLimit.LIMIT_VOURCH_BILL_PRINT);
            }
        }

        public static bool LIMIT_VOURCH_BILL_EXPORT {
            get {
                return GetValue(OperatorLimit.LIMIT_VOURCH_BILL_EXPORT);
            }
        }

        //凭证查询
        public static bool LIMIT_VOURCH_SEARCH {
            // Searching vouchers is a separate key from the voucher bill flags above, and its
            // print and export companions are separate keys too.
            get {
                return GetValue(OperatorLimit.LIMIT_VOURCH_SEARCH);
            }
        }

        public static bool LIMIT_VOURCH_SEARCH_PRINT {
            get {
                return GetValue(OperatorLimit.LIMIT_VOURCH_SEARCH_PRINT);
            }
        }

        public static bool LIMIT_VOURCH_SEARCH_EXPORT {
            get {
                return GetValue(OperatorLimit.LIMIT_VOURCH_SEARCH_EXPORT);
            }
        }

        //总账管理
        //总账
        public static bool LIMIT_GENERAL_LEDGER {
            // The ledger groups that follow each use a base name with _PRINT and _EXPORT appended,
            // and every one of them is read from its own key.
            get {
                return GetValue(OperatorLimit.LIMIT_GENERAL_LEDGER);
            }
        }
        public static bool LIMIT_GENERAL_LEDGER_PRINT {
            get {
                return GetValue(OperatorLimit.LIMIT_GENERAL_LEDGER_PRINT);
            }
        }
        public static bool LIMIT_GENERAL_LEDGER_EXPORT {
            get {
                return GetValue(OperatorLimit.LIMIT_GENERAL_LEDGER_EXPORT);
            }
        }
        //明细账
        public static bool LIMIT_DETAIL_LEDGER {
            get {
                return GetValue(OperatorLimit.LIMIT_DETAIL_LEDGER);
            }
        }
        public static bool LIMIT_DETAIL_LEDGER_PRINT {
            get {
                return GetValue(OperatorLimit.LIMIT_DETAIL_LEDGER_PRINT);
            }
        }
        public static bool LIMIT_DETAIL_LEDGER_EXPORT {
            get {
                return GetValue(OperatorLimit.LIMIT_DETAIL_LEDGER_EXPORT);
            }
        }

        //核账总账
        public static bool LIMIT_CHECK_GENERAL_LEDGER {
            // The CHECK_ ledgers are different keys from the plain ledgers above. With GetValue
            // true for LIMIT_GENERAL_LEDGER and false here, only the plain ledger is reported as
            // allowed.
            get {
                return GetValue(OperatorLimit.LIMIT_CHECK_GENERAL_LEDGER);
            }
        }
        public static bool LIMIT_CHECK_GENERAL_LEDGER_PRINT {
            get {
                return GetValue(OperatorLimit.LIMIT_CHECK_GENERAL_LEDGER_PRINT);
            }
        }
        public static bool LIMIT_CHECK_GENERAL_LEDGER_EXPORT {
            get {
                return GetValue(OperatorLimit.LIMIT_CHECK_GENERAL_LEDGER_EXPORT);
            }
        }
        //核账明细账
        public static bool LIMIT_CHECK_DETAIL_LEDGER {
            get {
                return GetValue(OperatorLimit.LIMIT_CHECK_DETAIL_LEDGER);
            }
        }
        public static bool LIMIT_CHECK_DETAIL_LEDGER_PRINT {
            get {
                return GetValue(OperatorLimit.LIMIT_CHECK_DETAIL_LEDGER_PRINT);
            }
        }
        public static bool LIMIT_CHECK_DETAIL_LEDGER_EXPORT {
            get {
                return GetValue(OperatorLimit.LIMIT_CHECK_DETAIL_LEDGER_EXPORT);
            }
        }
        //多栏账
        public static bool LIMIT_MULTICOLUMN_LEDGER {
            // As with the other ledgers, print and export here do not depend on this base flag.
            get {
                return GetValue(OperatorLimit.LIMIT_MULTICOLUMN_LEDGER);
            }
        }
        public static bool LIMIT_MULTICOLUMN_LEDGER_PRINT {
            get {
                return GetValue(OperatorLimit.LIMIT_MULTICOLUMN_LEDGER_PRINT);
            }
        }
        public static bool LIMIT_MULTICOLUMN_LEDGER_EXPORT {
            get {
                return GetValue(OperatorLimit.LIMIT_MULTICOLUMN_LEDGER_EXPORT);
            }
        }
        //科目余额表
        public static bool LIMIT_SUBJECT_BALANCE {
            get {
                return GetValue(OperatorLimit.LIMIT_SUBJECT_BALANCE);
            }
        }
        public static bool LIMIT_SUBJECT_BALANCE_PRINT {
            get {
                return GetValue(OperatorLimit.LIMIT_SUBJECT_BALANCE_PRINT);
            }
        }
        public static bool LIMIT_SUBJECT_BALANCE_EXPORT {
            get {
                return GetValue(OperatorLimit.LIMIT_SUBJECT_BALANCE_EXPORT);
            }
        }
        //试算平衡表
        public static bool LIMIT_TRAIL_BALANCE {
            // The name is spelled TRAIL as it stands, in both the property and its key. The _PRINT
            // and _EXPORT companions use the same spelling.
            get {
                return GetValue(OperatorLimit.LIMIT_TRAIL_BALANCE);
            }
        }
        public static bool LIMIT_TRAIL_BALANCE_PRINT {
            get {
                return GetValue(OperatorLimit.LIMIT_TRAIL_BALANCE_PRINT);
            }
        }
        public static bool LIMIT_TRAIL_BALANCE_EXPORT {
            get {
                return GetValue(OperatorLimit.LIMIT_TRAIL_BALANCE_EXPORT);
            }
        }
        //日计表
        public static bool LIMIT_DAY_REPORTQUERY {
            // The base name ends in REPORTQUERY, and the companions append _PRINT and _EXPORT to
            // that whole name, giving LIMIT_DAY_REPORTQUERY_PRINT.
            get {
                return GetValue(OperatorLimit.LIMIT_DAY_REPORTQUERY);
            }
        }
        public static bool LIMIT_DAY_REPORTQUERY_PRINT {
            get {
                return GetValue(OperatorLimit.LIMIT_DAY_REPORTQUERY_PRINT);
            }
        }
        public static bool LIMIT_DAY_REPORTQUERY_EXPORT {
            get {
                return GetValue(OperatorLimit.LIMIT_DAY_REPORTQUERY_EXPORT);
            }
        }
        //项目核算
        //项目余额表
        public static bool LIMIT_PROJECT_BALANCE {
            // The project groups below follow the ledger pattern: a base key plus independent
            // _PRINT and _EXPORT keys.
            get {
                return GetValue(OperatorLimit.LIMIT_PROJECT_BALANCE);
            }
        }
        public static bool LIMIT_PROJECT_BALANCE_PRINT {
            get {
                return GetValue(OperatorLimit.LIMIT_PROJECT_BALANCE_PRINT);
            }
        }
        public static bool LIMIT_PROJECT_BALANCE_EXPORT {
            get {
                return GetValue(OperatorLimit.LIMIT_PROJECT_BALANCE_EXPORT);
            }
        }
        //项目明细表
        public static bool LIMIT_PROJECT_DETAILS {
            get {
                return GetValue(OperatorLimit.LIMIT_PROJECT_DETAILS);
            }
        }
        public static bool LIMIT_PROJECT_DETAILS_PRINT {
            get {
                return GetValue(OperatorLimit.LIMIT_PROJECT_DETAILS_PRINT);
            }
        }
        public static bool LIMIT_PROJECT_DETAILS_EXPORT {
            get {
                return GetValue(OperatorLimit.LIMIT_PROJECT_DETAILS_EXPORT);
            }
        }
        //项目多栏账
        public static bool LIMIT_PROJECT_COMBINATION {
            // The COMBINATION flags are separate from PROJECT_BALANCE and PROJECT_DETAILS. True
            // for one project report reports nothing about the others.
            get {
                return GetValue(OperatorLimit.LIMIT_PROJECT_COMBINATION);
            }
        }
        public static bool LIMIT_PROJECT_COMBINATION_PRINT {
            get {
                return GetValue(OperatorLimit.LIMIT_PROJECT_COMBINATION_PRINT);
            }
        }
        public static bool LIMIT_PROJECT_COMBINATION_EXPORT {
            get {
                return GetValue(OperatorLimit.LIMIT_PROJECT_COMBINATION_EXPORT);
            }
        }
        //项目科目
        public static bool LIMIT_PROJECT_SUBJECT {
            get {
                return GetValue(OperatorLimit.LIMIT_PROJECT_SUBJECT);
            }
        }
        public static bool LIMIT_PROJECT_SUBJECT_PRINT {
            get {
                return GetValue(OperatorLimit.LIMIT_PROJECT_SUBJECT_PRINT);
            }
        }
        public static bool LIMIT_PROJECT_SUBJECT_EXPORT {
            get {
                return GetValue(OperatorLimit.LIMIT_PROJECT_SUBJECT_EXPORT);
            }
        }
        //期末处理
        //月末结转调整
        public static bool LIMIT_TERMINAL_ADJUST {
            // The three period-end flags here, ADJUST, CARRY_PROFIT and SETTLE, are single keys
            // without companions. A caller running more than one of these steps must test each
            // flag.
            get {
                return GetValue(OperatorLimit.LIMIT_TERMINAL_ADJUST);
            }
        }
        //结转本期损益
        public static bool LIMIT_CARRY_PROFIT {
            get {
                return GetValue(OperatorLimit.LIMIT_CARRY_PROFIT);
            }
        }
        //月末结账
        public static bool LIMIT_TERMINAL_SETTLE {
            // Settling is gated only by this key. True for LIMIT_TERMINAL_ADJUST or
            // LIMIT_CARRY_PROFIT does not make this property true.
            get {
                return GetValue(OperatorLimit.LIMIT_TERMINAL_SETTLE);
            }
        }
        //自定义报表查询
        public static bool LIMIT_CUSTOM_REPORT {
            // The custom report flags close the class and follow the same base, print and export
            // pattern.
            get {
                return GetValue(OperatorLimit.LIMIT_CUSTOM_REPORT);
            }
        }
        public static bool LIMIT_CUSTOM_REPORT_PRINT {
            get {
                return GetValue(OperatorLimit.LIMIT_CUSTOM_REPORT_PRINT);
            }
        }
        /// <summary>
        /// None of these getters catches exceptions. If GetValue throws, the exception reaches
        /// whatever code read the property.
        /// </summary>
        public static bool LIMIT_CUSTOM_REPORT_EXPORT {
            get {
                return GetValue(OperatorLimit.LIMIT_CUSTOM_REPORT_EXPORT);
            }
        }

        #endregion
    }
}
