/*
 * Exposes operator permission checks for one slice of the server: transport modes, maintenance
 * alerts, error-description records, attendance, vehicles, sales reports, operator configuration
 * and product field visibility. Each one is a read-only static bool. Every getter passes the
 * Common.OperatorLimit member with the same name to GetValue and returns that result unchanged. No
 * field is held here, so each read asks GetValue again, and the properties can be read in any
 * order. Most features come as a base key plus separate keys such as _PRINT and _EXPORT, and
 * sometimes NEW, EDIT, MOD or DEL keys. Each key is looked up on its own, and no getter combines
 * or implies another.
 */
namespace CarpaServer
{
    /// <summary>
    /// 操作员权限
    /// </summary>
    public static partial class Limit
    {
        /// <summary>
        /// 运输模式信息表格上显示的修改和删除
        /// </summary>
        public static bool LIMIT_TRANSPORTMODE_INFO_MOD
        {
            // Only the MOD key is queried here, even though the summary names deletion too. The
            // delete right comes from LIMIT_TRANSPORTMODE_INFO_DEL. A role with MOD true and DEL
            // false reads true here and false there.
            get { return GetValue(Common.OperatorLimit.LIMIT_TRANSPORTMODE_INFO_MOD); }
        }
        /// <summary>
        /// 运输模式信息表格上显示删除
        /// </summary>
        public static bool LIMIT_TRANSPORTMODE_INFO_DEL
        {
            // This getter does not fall back to the MOD key or combine with it. Its value is
            // exactly what GetValue reports for LIMIT_TRANSPORTMODE_INFO_DEL.
            get { return GetValue(Common.OperatorLimit.LIMIT_TRANSPORTMODE_INFO_DEL); }
        }
        /// <summary>
        /// 运输模式信息打印
        /// </summary>
        public static bool LIMIT_TRANSPORTMODE_INFO_PRINT
        {
            // Print and export for transport modes are separate keys. A true here says nothing
            // about LIMIT_TRANSPORTMODE_INFO_EXPORT, which has to be read on its own.
            get { return GetValue(Common.OperatorLimit.LIMIT_TRANSPORTMODE_INFO_PRINT); }
        }
        /// <summary>
        /// 运输模式信息导出
        /// </summary>
        public static bool LIMIT_TRANSPORTMODE_INFO_EXPORT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_TRANSPORTMODE_INFO_EXPORT); }
        }
        /// <summary>
        /// 车辆初级保养信息
        /// </summary>
        public static bool LIMIT_FIRST_MAINTAIN_ALERT
        {
            // This is the base key for first-level maintenance alerts. Its _PRINT and _EXPORT
            // variants further down read their own keys, so a false here does not turn them off.
            get { return GetValue(Common.OperatorLimit.LIMIT_FIRST_MAINTAIN_ALERT); }
        }
        /// <summary>
        /// 车辆强制保养信息
        /// </summary>
        public static bool LIMIT_FORCE_MAINTAIN_ALERT
        {
            // This has the same shape as the first-maintenance getter. The forced-maintenance
            // family is LIMIT_FORCE_MAINTAIN_ALERT plus its _PRINT and _EXPORT suffixes, declared
            // lower down.
            get { return GetValue(Common.OperatorLimit.LIMIT_FORCE_MAINTAIN_ALERT); }
        }
        /// <summary>
        /// 查看检验风险警率信息
        /// </summary>
        public static bool LIMIT_ERRORDESCRIPTION_VIEW
        {
            // Error-description records use six keys: VIEW, NEW, MOD, DEL, PRINT and EXPORT. This
            // getter covers viewing only. NEW can read true while VIEW reads false, because
            // nothing here links them.
            get { return GetValue(Common.OperatorLimit.LIMIT_ERRORDESCRIPTION_VIEW); }
        }
        /// <summary>
        /// 新增检验风险警率信息
        /// </summary>
        public static bool LIMIT_ERRORDESCRIPTION_NEW
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_ERRORDESCRIPTION_NEW); }
        }
        /// <summary>
        /// 修改检验风险警率信息
        /// </summary>
        public static bool LIMIT_ERRORDESCRIPTION_MOD
        {
            // Modifying error-description records is checked apart from creating them. A caller
            // that allows both actions must read LIMIT_ERRORDESCRIPTION_NEW and this property
            // separately.
            get { return GetValue(Common.OperatorLimit.LIMIT_ERRORDESCRIPTION_MOD); }
        }
        /// <summary>
        /// 删除检验风险警率信息
        /// </summary>
        public static bool LIMIT_ERRORDESCRIPTION_DEL
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_ERRORDESCRIPTION_DEL); }
        }
        /// <summary>
        /// 检验风险警率信息打印
        /// </summary>
        public static bool LIMIT_ERRORDESCRIPTION_PRINT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_ERRORDESCRIPTION_PRINT); }
        }
        /// <summary>
        /// 检验风险警率信息导出
        /// </summary>
        public static bool LIMIT_ERRORDESCRIPTION_EXPORT
        {
            // Export has its own key, separate from print. Granting LIMIT_ERRORDESCRIPTION_PRINT
            // does not make this property true.
            get { return GetValue(Common.OperatorLimit.LIMIT_ERRORDESCRIPTION_EXPORT); }
        }
        /// <summary>
        /// 初级保养提醒信息打印
        /// </summary>
        public static bool LIMIT_FIRST_MAINTAIN_ALERT_PRINT
        {
            // This is declared well apart from LIMIT_FIRST_MAINTAIN_ALERT. Where a property sits
            // in the class changes nothing, since each getter reads its key only when called.
            get { return GetValue(Common.OperatorLimit.LIMIT_FIRST_MAINTAIN_ALERT_PRINT); }
        }
        /// <summary>
        /// 初级保养提醒信息导出
        /// </summary>
        public static bool LIMIT_FIRST_MAINTAIN_ALERT_EXPORT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_FIRST_MAINTAIN_ALERT_EXPORT); }
        }
        /// <summary>
        /// 强制保养提醒信息打印
        /// </summary>
        public static bool LIMIT_FORCE_MAINTAIN_ALERT_PRINT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_FORCE_MAINTAIN_ALERT_PRINT); }
        }
        /// <summary>
        /// 强制保养提醒信息导出
        /// </summary>
        public static bool LIMIT_FORCE_MAINTAIN_ALERT_EXPORT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_FORCE_MAINTAIN_ALERT_EXPORT); }
        }
        /// <summary>
        /// 往来单位销售统计平衡
        /// </summary>
        public static bool LIMIT_BTYPE_SALETOTAL_VIEW
        {
            // There is no setter, so the value cannot be changed by assigning the property. It
            // changes only if whatever GetValue consults changes.
            get { return GetValue(Common.OperatorLimit.LIMIT_BTYPE_SALETOTAL_VIEW); }
        }
        /// <summary>
        /// 往来单位采购统计平衡
        /// </summary>
        public static bool LIMIT_BTYPE_BUYTOTAL_VIEW
        {
            // Purchase-side balance statistics for trading units use a separate key from the
            // sales-side LIMIT_BTYPE_SALETOTAL_VIEW above, so each side is granted independently.
            get { return GetValue(Common.OperatorLimit.LIMIT_BTYPE_BUYTOTAL_VIEW); }
        }
        /// <summary>
        /// 未完成订单查询权限
        /// </summary>
        public static bool LIMIT_NOTCOMPLETE_ORDER_QUERY
        {
            // This is the base query key for incomplete orders. The _PRINT and _EXPORT getters
            // that follow differ only in the constant they pass to GetValue.
            get { return GetValue(Common.OperatorLimit.LIMIT_NOTCOMPLETE_ORDER_QUERY); }
        }
        /// <summary>
        /// 未完成订单查询打印
        /// </summary>
        public static bool LIMIT_NOTCOMPLETE_ORDER_QUERY_PRINT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_NOTCOMPLETE_ORDER_QUERY_PRINT); }
        }
        /// <summary>
        /// 未完成订单查询导出
        /// </summary>
        public static bool LIMIT_NOTCOMPLETE_ORDER_QUERY_EXPORT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_NOTCOMPLETE_ORDER_QUERY_EXPORT); }
        }
        /// <summary>
        /// 导航管理
        /// </summary>
        public static bool LIMIT_NAVIAGATE_MANAGE
        {
            // The property and the Common.OperatorLimit member share exactly the same name. A
            // rename has to touch both or the reference no longer compiles.
            get { return GetValue(Common.OperatorLimit.LIMIT_NAVIAGATE_MANAGE); }
        }
        /// <summary>
        /// 货品退货查询
        /// </summary>
        public static bool LIMIT_PTYPE_BUYBACK_QUERY
        {
            // This is the goods-return query. The trading-unit purchase-return keys
            // (LIMIT_BTYPE_BUYBACK_QUERY and its variants) are distinct keys and are not consulted
            // here.
            get { return GetValue(Common.OperatorLimit.LIMIT_PTYPE_BUYBACK_QUERY); }
        }
        /// <summary>
        /// 货品退货查询打印
        /// </summary>
        public static bool LIMIT_PTYPE_BUYBACK_QUERY_PRINT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_PTYPE_BUYBACK_QUERY_PRINT); }
        }
        /// <summary>
        /// 货品退货查询导出
        /// </summary>
        public static bool LIMIT_PTYPE_BUYBACK_QUERY_EXPORT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_PTYPE_BUYBACK_QUERY_EXPORT); }
        }
        /// <summary>
        /// 往来单位采购退货
        /// </summary>
        public static bool LIMIT_BTYPE_BUYBACK_QUERY
        {
            // This reads only the trading-unit purchase-return key. Its print and export rights
            // are the two _PRINT and _EXPORT getters right after it.
            get { return GetValue(Common.OperatorLimit.LIMIT_BTYPE_BUYBACK_QUERY); }
        }
        /// <summary>
        /// 往来单位采购退货打印
        /// </summary>
        public static bool LIMIT_BTYPE_BUYBACK_QUERY_PRINT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_BTYPE_BUYBACK_QUERY_PRINT); }
        }
        /// <summary>
        /// 往来单位采购退货导出
        /// </summary>
        public static bool LIMIT_BTYPE_BUYBACK_QUERY_EXPORT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_BTYPE_BUYBACK_QUERY_EXPORT); }
        }
        /// <summary>
        /// 更改营业员退货的业务类型
        /// </summary>
        public static bool LIMIT_QP_NIVP_CHANGE_TYPE
        {
            // This key is for changing the business type of a salesperson return. The _PRINT and
            // _EXPORT getters below carry summaries about the return and exchange statistics
            // table, yet they pass keys with this same LIMIT_QP_NIVP_CHANGE_TYPE prefix.
            get { return GetValue(Common.OperatorLimit.LIMIT_QP_NIVP_CHANGE_TYPE); }
        }
        /// <summary>
        /// 营业员退换货统计表打印
        /// </summary>
        public static bool LIMIT_QP_NIVP_CHANGE_TYPE_PRINT
        {
            // The value comes from LIMIT_QP_NIVP_CHANGE_TYPE_PRINT, not from the base change-type
            // key. It can therefore be true while LIMIT_QP_NIVP_CHANGE_TYPE is false.
            get { return GetValue(Common.OperatorLimit.LIMIT_QP_NIVP_CHANGE_TYPE_PRINT); }
        }
        /// <summary>
        /// 营业员退换货统计表导出
        /// </summary>
        public static bool LIMIT_QP_NIVP_CHANGE_TYPE_EXPORT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_QP_NIVP_CHANGE_TYPE_EXPORT); }
        }
        /// <summary>
        /// 营业员销售统计
        /// </summary>
        public static bool LIMIT_EMPLOYEE_DISCARID_SUM
        {
            // These are salesperson sales statistics. The by-goods variant,
            // LIMIT_EMPLOYEE_SALETYPE_FX_QUERY near the end, is a separate key and shares no
            // result with this one.
            get { return GetValue(Common.OperatorLimit.LIMIT_EMPLOYEE_DISCARID_SUM); }
        }
        /// <summary>
        /// 营业员销售统计打印
        /// </summary>
        public static bool LIMIT_EMPLOYEE_DISCARID_SUM_PRINT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_EMPLOYEE_DISCARID_SUM_PRINT); }
        }
        /// <summary>
        /// 营业员销售统计导出
        /// </summary>
        public static bool LIMIT_EMPLOYEE_DISCARID_SUM_EXPORT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_EMPLOYEE_DISCARID_SUM_EXPORT); }
        }
        /// <summary>
        /// 我的OA桌面
        /// </summary>
        public static bool LIMIT_OA_PERSONDESKTOP
        {
            // The three OA keys (personal desktop, company desktop and personal mailbox) each
            // stand alone. Reading one never reads the others.
            get { return GetValue(Common.OperatorLimit.LIMIT_OA_PERSONDESKTOP); }
        }
        /// <summary>
        /// 公司OA桌面
        /// </summary>
        public static bool LIMIT_OA_COMPANYDESKTOP
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_OA_COMPANYDESKTOP); }
        }
        /// <summary>
        /// 我的OA邮箱
        /// </summary>
        public static bool LIMIT_OA_PERSONMAIL
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_OA_PERSONMAIL); }
        }
        /// <summary>
        /// 考情统计设置
        /// </summary>
        public static bool LIMIT_TIMEWORK_SET
        {
            // This is attendance settings. The holiday, device-binding, data-clear and data-add
            // keys that follow are separate flags, so a true here grants none of them through this
            // code.
            get { return GetValue(Common.OperatorLimit.LIMIT_TIMEWORK_SET); }
        }
        /// <summary>
        /// 假日设置权限
        /// </summary>
        public static bool LIMIT_TIMEWORK_HOLODY_SET
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_TIMEWORK_HOLODY_SET); }
        }
        /// <summary>
        /// 绑定考勤机权限
        /// </summary>
        public static bool LIMIT_TIMEWORK_DATABIND_SET
        {
            // Binding an attendance device has its own key. Clearing device data is not covered by
            // it and is read from LIMIT_TIMEWORK_DATACLEAR below.
            get { return GetValue(Common.OperatorLimit.LIMIT_TIMEWORK_DATABIND_SET); }
        }
        /// <summary>
        /// 清除考勤机数据权限
        /// </summary>
        public static bool LIMIT_TIMEWORK_DATACLEAR
        {
            // Only the clear right is checked here. A role could read true for
            // LIMIT_TIMEWORK_DATABIND_SET and still read false on this property.
            get { return GetValue(Common.OperatorLimit.LIMIT_TIMEWORK_DATACLEAR); }
        }
        /// <summary>
        /// 添加考勤数据权限
        /// </summary>
        public static bool LIMIT_TIMEWORK_ADDDATA
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_TIMEWORK_ADDDATA); }
        }
        /// <summary>
        /// 添加假日记录权限
        /// </summary>
        public static bool LIMIT_TIMEWORK_ADDHOLODAY
        {
            // Adding a holiday record is keyed apart from LIMIT_TIMEWORK_HOLODY_SET_NEW further
            // down. The two are separate constants and neither is checked in place of the other.
            get { return GetValue(Common.OperatorLimit.LIMIT_TIMEWORK_ADDHOLODAY); }
        }
        /// <summary>
        /// 新建考勤卡权限
        /// </summary>
        public static bool LIMIT_TIMEWORK_NEWCARD
        {
            // Creating an attendance card is its own key and does not depend on
            // LIMIT_TIMEWORK_ADDDATA.
            get { return GetValue(Common.OperatorLimit.LIMIT_TIMEWORK_NEWCARD); }
        }
        /// <summary>
        /// 考勤统计权限
        /// </summary>
        public static bool LIMIT_TIMEWORK_DATASUM
        {
            // This is the base key for attendance statistics. Its print and export rights are the
            // next two getters, each passing its own suffixed constant.
            get { return GetValue(Common.OperatorLimit.LIMIT_TIMEWORK_DATASUM); }
        }
        /// <summary>
        /// 考勤统计打印
        /// </summary>
        public static bool LIMIT_TIMEWORK_DATASUM_PRINT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_TIMEWORK_DATASUM_PRINT); }
        }
        /// <summary>
        /// 考勤统计导出
        /// </summary>
        public static bool LIMIT_TIMEWORK_DATASUM_EXPORT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_TIMEWORK_DATASUM_EXPORT); }
        }
        /// <summary>
        /// 考勤明细权限
        /// </summary>
        public static bool LIMIT_TIMEWORK_DATA_MX
        {
            // The attendance detail family (DATA_MX, DATA_MX_PRINT and DATA_MX_EXPORT) is separate
            // from the statistics family (DATASUM and its variants) just above.
            get { return GetValue(Common.OperatorLimit.LIMIT_TIMEWORK_DATA_MX); }
        }
        /// <summary>
        /// 考勤明细打印
        /// </summary>
        public static bool LIMIT_TIMEWORK_DATA_MX_PRINT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_TIMEWORK_DATA_MX_PRINT); }
        }
        /// <summary>
        /// 考勤明细导出
        /// </summary>
        public static bool LIMIT_TIMEWORK_DATA_MX_EXPORT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_TIMEWORK_DATA_MX_EXPORT); }
        }
        /// <summary>
        /// 查看考勤离岗表
        /// </summary>
        public static bool LIMT_TIMEWORK_LEVEALDATA
        {
            // The off-post table family uses the LIMT_ prefix on both the property and the
            // constant. A search for LIMIT_TIMEWORK will not find these three.
            get { return GetValue(Common.OperatorLimit.LIMT_TIMEWORK_LEVEALDATA); }
        }
        /// <summary>
        /// 考勤离岗表打印
        /// </summary>
        public static bool LIMT_TIMEWORK_LEVEALDATA_PRINT
        {
            get { return GetValue(Common.OperatorLimit.LIMT_TIMEWORK_LEVEALDATA_PRINT); }
        }
        /// <summary>
        /// 考勤离岗表导出
        /// </summary>
        public static bool LIMT_TIMEWORK_LEVEALDATA_EXPORT
        {
            get { return GetValue(Common.OperatorLimit.LIMT_TIMEWORK_LEVEALDATA_EXPORT); }
        }
        /// <summary>
        /// 车辆维修权限
        /// </summary>
        public static bool LIMIT_AUTO_USEBILL
        {
            // Vehicle repair bills use four keys: the base key plus LOAD for viewing, PRINT and
            // EXPORT. The base key here does not imply LOAD.
            get { return GetValue(Common.OperatorLimit.LIMIT_AUTO_USEBILL); }
        }
        /// <summary>
        /// 车辆维修查看权限
        /// </summary>
        public static bool LIMIT_AUTO_USEBILL_LOAD
        {
            // Viewing repair bills is checked through LIMIT_AUTO_USEBILL_LOAD alone. A role with
            // the base repair key but not this one reads false here.
            get { return GetValue(Common.OperatorLimit.LIMIT_AUTO_USEBILL_LOAD); }
        }
        /// <summary>
        /// 车辆维修打印权限
        /// </summary>
        public static bool LIMIT_AUTO_USEBILL_PRINT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_AUTO_USEBILL_PRINT); }
        }
        /// <summary>
        /// 车辆维修导出权限
        /// </summary>
        public static bool LIMIT_AUTO_USEBILL_EXPORT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_AUTO_USEBILL_EXPORT); }
        }
        /// <summary>
        /// 车辆维护权限
        /// </summary>
        public static bool LIMIT_AUTO_EXPENSE_BILL
        {
            // Vehicle maintenance bills follow the same four-key pattern as the repair bills,
            // under the LIMIT_AUTO_EXPENSE_BILL prefix.
            get { return GetValue(Common.OperatorLimit.LIMIT_AUTO_EXPENSE_BILL); }
        }
        /// <summary>
        /// 车辆维护查看权限
        /// </summary>
        public static bool LIMIT_AUTO_EXPENSE_BILL_LOAD
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_AUTO_EXPENSE_BILL_LOAD); }
        }
        /// <summary>
        /// 车辆维护打印权限
        /// </summary>
        public static bool LIMIT_AUTO_EXPENSE_BILL_PRINT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_AUTO_EXPENSE_BILL_PRINT); }
        }
        /// <summary>
        /// 车辆维护导出权限
        /// </summary>
        public static bool LIMIT_AUTO_EXPENSE_BILL_EXPORT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_AUTO_EXPENSE_BILL_EXPORT); }
        }
        /// <summary>
        /// 车辆派车权限
        /// </summary>
        public static bool LIMIT_AUTO_CARINFO
        {
            // The dispatch family has six keys: the base key, NEW, EDIT, DEL, PRINT and EXPORT.
            // This base getter does not gate the other five.
            get { return GetValue(Common.OperatorLimit.LIMIT_AUTO_CARINFO); }
        }
        /// <summary>
        /// 车辆派车新增权限
        /// </summary>
        public static bool LIMIT_AUTO_CARINFO_NEW
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_AUTO_CARINFO_NEW); }
        }
        /// <summary>
        /// 车辆派车修改权限
        /// </summary>
        public static bool LIMIT_AUTO_CARINFO_EDIT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_AUTO_CARINFO_EDIT); }
        }
        /// <summary>
        /// 车辆派车删除权限
        /// </summary>
        public static bool LIMIT_AUTO_CARINFO_DEL
        {
            // The delete right for dispatch is read directly. It is not derived from
            // LIMIT_AUTO_CARINFO_EDIT.
            get { return GetValue(Common.OperatorLimit.LIMIT_AUTO_CARINFO_DEL); }
        }
        /// <summary>
        /// 车辆派车打印权限
        /// </summary>
        public static bool LIMIT_AUTO_CARINFO_PRINT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_AUTO_CARINFO_PRINT); }
        }
        /// <summary>
        /// 车辆派车导出权限
        /// </summary>
        public static bool LIMIT_AUTO_CARINFO_EXPORT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_AUTO_CARINFO_EXPORT); }
        }
        /// <summary>
        /// 车辆维护类型权限
        /// </summary>
        public static bool LIMIT_AUTO_CAREXPENSE_TYPE
        {
            // Maintenance types use the same six-key shape as dispatch, under
            // LIMIT_AUTO_CAREXPENSE_TYPE.
            get { return GetValue(Common.OperatorLimit.LIMIT_AUTO_CAREXPENSE_TYPE); }
        }
        /// <summary>
        /// 车辆维护类型添加权限
        /// </summary>
        public static bool LIMIT_AUTO_CAREXPENSE_TYPE_NEW
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_AUTO_CAREXPENSE_TYPE_NEW); }
        }
        /// <summary>
        /// 车辆维护类型编辑权限
        /// </summary>
        public static bool LIMIT_AUTO_CAREXPENSE_TYPE_EDIT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_AUTO_CAREXPENSE_TYPE_EDIT); }
        }
        /// <summary>
        /// 车辆维护类型删除权限
        /// </summary>
        public static bool LIMIT_AUTO_CAREXPENSE_TYPE_DEL
        {
            // Deleting a maintenance type reads only its DEL key. Add and edit rights come from
            // the _NEW and _EDIT getters just above.
            get { return GetValue(Common.OperatorLimit.LIMIT_AUTO_CAREXPENSE_TYPE_DEL); }
        }
        /// <summary>
        /// 车辆维护类型打印权限
        /// </summary>
        public static bool LIMIT_AUTO_CAREXPENSE_TYPE_PRINT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_AUTO_CAREXPENSE_TYPE_PRINT); }
        }
        /// <summary>
        /// 车辆维护类型导出权限
        /// </summary>
        public static bool LIMIT_AUTO_CAREXPENSE_TYPE_EXPORT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_AUTO_CAREXPENSE_TYPE_EXPORT); }
        }
        /// <summary>
        /// 车辆维修信息查阅和统计表
        /// </summary>
        public static bool LIMIT_AUTO_USE_INFO
        {
            // The repair information and statistics table is keyed LIMIT_AUTO_USE_INFO. It is a
            // different family from LIMIT_AUTO_USEBILL above.
            get { return GetValue(Common.OperatorLimit.LIMIT_AUTO_USE_INFO); }
        }
        /// <summary>
        /// 车辆维修信息查阅和统计表打印
        /// </summary>
        public static bool LIMIT_AUTO_USE_INFO_PRINT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_AUTO_USE_INFO_PRINT); }
        }
        /// <summary>
        /// 车辆维修信息查阅和统计表导出
        /// </summary>
        public static bool LIMIT_AUTO_USE_INFO_EXPORT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_AUTO_USE_INFO_EXPORT); }
        }
        /// <summary>
        /// 车辆费用查阅和统计表
        /// </summary>
        public static bool LIMIT_AUTO_EXPENSE_INFO
        {
            // The expense information and statistics table uses LIMIT_AUTO_EXPENSE_INFO. It is a
            // different family from LIMIT_AUTO_EXPENSE_BILL.
            get { return GetValue(Common.OperatorLimit.LIMIT_AUTO_EXPENSE_INFO); }
        }
        /// <summary>
        /// 车辆费用查阅和统计表
        /// </summary>
        public static bool LIMIT_AUTO_EXPENSE_INFO_PRINT
        {
            // The summary matches the base property, but this getter reads the _PRINT key. Its
            // value can differ from LIMIT_AUTO_EXPENSE_INFO.
            get { return GetValue(Common.OperatorLimit.LIMIT_AUTO_EXPENSE_INFO_PRINT); }
        }
        /// <summary>
        /// 车辆费用查阅和统计表
        /// </summary>
        public static bool LIMIT_AUTO_EXPENSE_INFO_EXPORT
        {
            // This also shares the base summary, but it passes LIMIT_AUTO_EXPENSE_INFO_EXPORT. It
            // is an independent export flag.
            get { return GetValue(Common.OperatorLimit.LIMIT_AUTO_EXPENSE_INFO_EXPORT); }
        }
        /// <summary>
        /// 考勤假日设置打印权限
        /// </summary>
        public static bool LIMIT_TIMEWORK_HOLODY_SET_PRINT
        {
            // The holiday-setting print, export, new, edit and delete keys are grouped here, after
            // the vehicle keys. LIMIT_TIMEWORK_HOLODY_SET itself is declared earlier and read
            // separately.
            get { return GetValue(Common.OperatorLimit.LIMIT_TIMEWORK_HOLODY_SET_PRINT); }
        }
        /// <summary>
        /// 考勤假日设置导出权限
        /// </summary>
        public static bool LIMIT_TIMEWORK_HOLODY_SET_EXPORT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_TIMEWORK_HOLODY_SET_EXPORT); }
        }
        /// <summary>
        /// 考勤假日设置新增权限
        /// </summary>
        public static bool LIMIT_TIMEWORK_HOLODY_SET_NEW
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_TIMEWORK_HOLODY_SET_NEW); }
        }
        /// <summary>
        /// 考勤假日设置编辑权限
        /// </summary>
        public static bool LIMIT_TIMEWORK_HOLODY_SET_EDIT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_TIMEWORK_HOLODY_SET_EDIT); }
        }
        /// <summary>
        /// 考勤假日设置删除权限
        /// </summary>
        public static bool LIMIT_TIMEWORK_HOLODY_SET_DEL
        {
            // Deleting holiday settings reads its own DEL key. Being able to edit them
            // (LIMIT_TIMEWORK_HOLODY_SET_EDIT) does not make this true.
            get { return GetValue(Common.OperatorLimit.LIMIT_TIMEWORK_HOLODY_SET_DEL); }
        }
        /// <summary>
        /// 销售明细表权限
        /// </summary>
        public static bool LIMIT_QP_INVOICE_SALEBILL
        {
            // This is the base key for the sales detail table. Print, export, edit, view and batch
            // delete each follow as separate getters.
            get { return GetValue(Common.OperatorLimit.LIMIT_QP_INVOICE_SALEBILL); }
        }
        /// <summary>
        /// 销售明细表打印权限
        /// </summary>
        public static bool LIMIT_QP_INVOICE_SALEBILL_PRINT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_QP_INVOICE_SALEBILL_PRINT); }
        }
        /// <summary>
        /// 销售明细表导出权限
        /// </summary>
        public static bool LIMIT_QP_INVOICE_SALEBILL_EXPORT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_QP_INVOICE_SALEBILL_EXPORT); }
        }
        /// <summary>
        /// 销售明细表编辑修改权限
        /// </summary>
        public static bool LIMIT_QP_INVOICE_SALEBILLEDIT
        {
            // The constant has no underscore before EDIT, unlike most families in this class. Any
            // reference to it has to match that spelling exactly.
            get { return GetValue(Common.OperatorLimit.LIMIT_QP_INVOICE_SALEBILLEDIT); }
        }
        /// <summary>
        /// 销售明查看信息权限
        /// </summary>
        public static bool LIMIT_QP_INVOICE_SALEBILLVIEW
        {
            // Viewing a sales record is a separate key from editing it.
            // LIMIT_QP_INVOICE_SALEBILLEDIT and this property are read independently.
            get { return GetValue(Common.OperatorLimit.LIMIT_QP_INVOICE_SALEBILLVIEW); }
        }
        /// <summary>
        /// 销售明细表批量删除权限
        /// </summary>
        public static bool LIMIT_QP_INVOICE_MULDEL
        {
            // Batch deletion is its own key. It is not derived from the sales detail edit or view
            // rights.
            get { return GetValue(Common.OperatorLimit.LIMIT_QP_INVOICE_MULDEL); }
        }
        /// <summary>
        /// 往来单位是否自动生成录入码权限
        /// </summary>
        public static bool LIMIT_BASE_SET_USERCODETOENTRYCODE
        {
            // Its summary describes a data-entry setting rather than a screen, but the value is
            // read the same way as every report key here, through GetValue.
            get { return GetValue(Common.OperatorLimit.LIMIT_BASE_SET_USERCODETOENTRYCODE); }
        }
        /// <summary>
        /// 岗位管理权限
        /// </summary>
        public static bool LIMIT_EMPLOYEE_GROUP_MANAGE
        {
            // Post management uses ADD rather than NEW for creation. The add key is
            // LIMIT_EMPLOYEE_GROUP_MANAGE_ADD.
            get { return GetValue(Common.OperatorLimit.LIMIT_EMPLOYEE_GROUP_MANAGE); }
        }
        /// <summary>
        /// 岗位管理新增权限
        /// </summary>
        public static bool LIMIT_EMPLOYEE_GROUP_MANAGE_ADD
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_EMPLOYEE_GROUP_MANAGE_ADD); }
        }
        /// <summary>
        /// 岗位管理编辑权限
        /// </summary>
        public static bool LIMIT_EMPLOYEE_GROUP_MANAGE_EDIT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_EMPLOYEE_GROUP_MANAGE_EDIT); }
        }
        /// <summary>
        /// 岗位管理删除权限
        /// </summary>
        public static bool LIMIT_EMPLOYEE_GROUP_MANAGE_DEL
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_EMPLOYEE_GROUP_MANAGE_DEL); }
        }
        /// <summary>
        /// 收货人权限管理
        /// </summary>
        public static bool LIMIT_BTYPE_CONSIGNEE_QUERY
        {
            // Consignee name, phone and address are three separate keys. A role can read true for
            // the name and false for the phone.
            get { return GetValue(Common.OperatorLimit.LIMIT_BTYPE_CONSIGNEE_QUERY); }
        }
        /// <summary>
        /// 收货人电话权限管理
        /// </summary>
        public static bool LIMIT_BTYPE_CONSIGNEETEL_QUERY
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_BTYPE_CONSIGNEETEL_QUERY); }
        }
        /// <summary>
        /// 收货人地址权限管理
        /// </summary>
        public static bool LIMIT_BTYPE_CONSIGNEEADDRESS_QUERY
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_BTYPE_CONSIGNEEADDRESS_QUERY); }
        }
        /// <summary>
        /// 客户销售统计
        /// </summary>
        public static bool LIMIT_NVIP_SALEINFO_SUM
        {
            // Customer sales statistics come with their own _PRINT and _EXPORT keys below, each
            // passed to GetValue on its own.
            get { return GetValue(Common.OperatorLimit.LIMIT_NVIP_SALEINFO_SUM); }
        }
        /// <summary>
        /// 客户销售统计打印
        /// </summary>
        public static bool LIMIT_NVIP_SALEINFO_SUM_PRINT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_NVIP_SALEINFO_SUM_PRINT); }
        }
        /// <summary>
        /// 客户销售统计导出
        /// </summary>
        public static bool LIMIT_NVIP_SALEINFO_SUM_EXPORT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_NVIP_SALEINFO_SUM_EXPORT); }
        }
        /// <summary>
        /// 货品单位权限管理
        /// </summary>
        public static bool LIMIT_PTYPE_PROPERTY_QUERY
        {
            // Product field keys start here. Unit, package quantity, weight, tax number, tax rate,
            // supplier name, measuring unit, foreign-currency price and points each read their own
            // constant.
            get { return GetValue(Common.OperatorLimit.LIMIT_PTYPE_PROPERTY_QUERY); }
        }
        /// <summary>
        /// 货品包装数权限管理
        /// </summary>
        public static bool LIMIT_PTYPE_PACKAGEQTY_QUERY
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_PTYPE_PACKAGEQTY_QUERY); }
        }
        /// <summary>
        /// 货品重量权限管理
        /// </summary>
        public static bool LIMIT_PTYPE_WEIGHT_QUERY
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_PTYPE_WEIGHT_QUERY); }
        }
        /// <summary>
        /// 货品税种权限管理
        /// </summary>
        public static bool LIMIT_PTYPE_TAXNUMBER_QUERY
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_PTYPE_TAXNUMBER_QUERY); }
        }
        /// <summary>
        /// 货品进项权限管理
        /// </summary>
        public static bool LIMIT_PTYPE_TAXRATE_QUERY
        {
            // The tax-rate key is separate from the tax-number key just above. Holding one does
            // not imply the other.
            get { return GetValue(Common.OperatorLimit.LIMIT_PTYPE_TAXRATE_QUERY); }
        }
        /// <summary>
        /// 货品供应商权限管理
        /// </summary>
        public static bool LIMIT_PTYPE_BFULLNAME_QUERY
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_PTYPE_BFULLNAME_QUERY); }
        }
        /// <summary>
        /// 货品计量单位权限管理
        /// </summary>
        public static bool LIMIT_PTYPE_FCUNIT_QUERY
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_PTYPE_FCUNIT_QUERY); }
        }
        /// <summary>
        /// 货品外币额权限管理
        /// </summary>
        public static bool LIMIT_PTYPE_FCPRICE_QUERY
        {
            // The foreign-currency amount is checked apart from the measuring-unit key
            // LIMIT_PTYPE_FCUNIT_QUERY, even though the names are alike.
            get { return GetValue(Common.OperatorLimit.LIMIT_PTYPE_FCPRICE_QUERY); }
        }
        /// <summary>
        /// 货品积分权限管理
        /// </summary>
        public static bool LIMIT_PTYPE_INTEGRAL_QUERY
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_PTYPE_INTEGRAL_QUERY); }
        }
        /// <summary>
        /// 12月份，LERP系统中添加"警告收货区间价格变动"
        /// </summary>
        public static bool LIMIT_CHECKRECPRICE
        {
            // The price-change warning is read through the same GetValue path. Its result is not
            // tied to any other key in this class.
            get { return GetValue(Common.OperatorLimit.LIMIT_CHECKRECPRICE); }
        }

        /// <summary>
        /// 5.2 操作员权限功能
        /// </summary>
        public static bool LIMIT_USERCONFIG_OPERATOR_ADD
        {
            // Operator-configuration keys start here, and each is its own flag. For example,
            // LIMIT_USERCONFIG_OPERATOR_ADD can read true while LIMIT_USERCONFIG_OPERATOR_DEL
            // reads false.
            get { return GetValue(Common.OperatorLimit.LIMIT_USERCONFIG_OPERATOR_ADD); }
        }

        /// <summary>
        /// 5.3 操作员权限功能
        /// </summary>
        public static bool LIMIT_USERCONFIG_OPERATOR_DEL
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_USERCONFIG_OPERATOR_DEL); }
        }

        /// <summary>
        /// 5.4.1 操作员权限功能
        /// </summary>
        public static bool LIMIT_USERCONFIG_OPERATOR_MODIFY_LIMIT
        {
            // Modifying an operator's permissions is a different key from copying them. The copy
            // right is LIMIT_USERCONFIG_OPERATOR_LIMIT_COPY below.
            get { return GetValue(Common.OperatorLimit.LIMIT_USERCONFIG_OPERATOR_MODIFY_LIMIT); }
        }

        /// <summary>
        /// 5.4.6 操作员权限功能
        /// </summary>
        public static bool LIMIT_USERCONFIG_OPERATOR_LIMIT_COPY
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_USERCONFIG_OPERATOR_LIMIT_COPY); }
        }

        /// <summary>
        /// 5.4.8 操作员权限功能
        /// </summary>
        public static bool LIMIT_USERCONFIG_OPERATOR_SET_MULRANGE
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_USERCONFIG_OPERATOR_SET_MULRANGE); }
        }

        /// <summary>
        /// 5.4.10 操作员权限功能
        /// </summary>
        public static bool LIMIT_USERCONFIG_OPERATOR_LOGINLIMIT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_USERCONFIG_OPERATOR_LOGINLIMIT); }
        }

        /// <summary>
        /// 5.5.1 操作员权限功能 操作员IP管理
        /// </summary>
        public static bool LIMIT_USERCONFIG_OPERATOR_IP_MANAGE
        {
            // IP management and clearing IP records are separate keys. This one does not imply
            // LIMIT_USERCONFIG_OPERATOR_IP_MANAGE_CLEAR.
            get { return GetValue(Common.OperatorLimit.LIMIT_USERCONFIG_OPERATOR_IP_MANAGE); }
        }

        /// <summary>
        /// 5.6.1 操作员权限功能
        /// </summary>
        public static bool LIMIT_USERCONFIG_OPERATOR_BILLREPORT_CONTROL
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_USERCONFIG_OPERATOR_BILLREPORT_CONTROL); }
        }

        /// <summary>
        /// 5.10.1 操作员权限功能
        /// </summary>
        public static bool LIMIT_USERCONFIG_OPERATOR_PRINTRECORD
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_USERCONFIG_OPERATOR_PRINTRECORD); }
        }

        /// <summary>
        /// 5.12 账户组管理(“账户分组”的权限)
        /// </summary>
        public static bool LIMIT_USERCONFIG_OPERATOR_USERGROUP
        {
            // Account-group management reads LIMIT_USERCONFIG_OPERATOR_USERGROUP alone, apart from
            // the other operator keys.
            get { return GetValue(Common.OperatorLimit.LIMIT_USERCONFIG_OPERATOR_USERGROUP); }
        }

        /// <summary>
        /// 5.13.1 操作员权限功能
        /// </summary>
        public static bool LIMIT_USERCONFIG_OPERATOR_IP_MANAGE_CLEAR
        {
            // Clearing IP records reads only its own key. A role could read false for IP_MANAGE
            // and still read true here.
            get { return GetValue(Common.OperatorLimit.LIMIT_USERCONFIG_OPERATOR_IP_MANAGE_CLEAR); }
        }
     /// <summary>
        /// 单一货品信息销售明细权限
        /// </summary>
        public static bool LIMIT_SINGLE_PTYPE_ANLI_QUERY
        {
            // Single-product sales detail has base, _PRINT and _EXPORT keys. The purchase-side
            // counterpart uses LIMIT_SINGLE_PTYPE_ANLI_BUY_QUERY instead.
            get { return GetValue(Common.OperatorLimit.LIMIT_SINGLE_PTYPE_ANLI_QUERY); }
        }
        
        /// <summary>
        /// 单一货品信息销售明细打印权限
        /// </summary>
        public static bool LIMIT_SINGLE_PTYPE_ANLI_QUERY_PRINT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_SINGLE_PTYPE_ANLI_QUERY_PRINT); }
        }
        
        /// <summary>
        /// 单一货品信息销售明细导出权限
        /// </summary>
        public static bool LIMIT_SINGLE_PTYPE_ANLI_QUERY_EXPORT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_SINGLE_PTYPE_ANLI_QUERY_EXPORT); }
        }

        /// <summary>
        /// 货品营业员销售统计表权限
        /// </summary>
        public static bool LIMIT_PTYPE_SALETYPE_FX_QUERY
        {
            // The goods-by-salesperson table is keyed LIMIT_PTYPE_SALETYPE_FX_QUERY. It is
            // separate from the salesperson-by-goods keys that follow.
            get { return GetValue(Common.OperatorLimit.LIMIT_PTYPE_SALETYPE_FX_QUERY); }
        }
        
        /// <summary>
        /// 货品营业员销售统计表打印权限
        /// </summary>
        public static bool LIMIT_PTYPE_SALETYPE_FX_QUERY_PRINT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_PTYPE_SALETYPE_FX_QUERY_PRINT); }
        }
        
        /// <summary>
        /// 货品营业员销售统计表导出权限
        /// </summary>
        public static bool LIMIT_PTYPE_SALETYPE_FX_QUERY_EXPORT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_PTYPE_SALETYPE_FX_QUERY_EXPORT); }
        }

        /// <summary>
        /// 营业员销售统计(按货品)权限
        /// </summary>
        public static bool LIMIT_EMPLOYEE_SALETYPE_FX_QUERY
        {
            // This is the salesperson-by-goods view. It shares the SALETYPE_FX part of its name
            // with the goods table above, but it passes a different constant.
            get { return GetValue(Common.OperatorLimit.LIMIT_EMPLOYEE_SALETYPE_FX_QUERY); }
        }
        
        /// <summary>
        /// 营业员销售统计(按货品)打印权限
        /// </summary>
        public static bool LIMIT_EMPLOYEE_SALETYPE_FX_QUERY_PRINT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_EMPLOYEE_SALETYPE_FX_QUERY_PRINT); }
        }
        
        /// <summary>
        /// 营业员销售统计(按货品)导出权限
        /// </summary>
        public static bool LIMIT_EMPLOYEE_SALETYPE_FX_QUERY_EXPORT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_EMPLOYEE_SALETYPE_FX_QUERY_EXPORT); }
        }
        
        /// <summary>
        /// 单一货品信息采购明细权限
        /// </summary>
        public static bool LIMIT_SINGLE_PTYPE_ANLI_BUY_QUERY
        {
            // Single-product purchase detail has its own three keys. The sales detail keys above
            // are not consulted.
            get { return GetValue(Common.OperatorLimit.LIMIT_SINGLE_PTYPE_ANLI_BUY_QUERY); }
        }
        
        /// <summary>
        /// 单一货品信息采购明细打印权限
        /// </summary>
        public static bool LIMIT_SINGLE_PTYPE_ANLI_BUY_QUERY_PRINT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_SINGLE_PTYPE_ANLI_BUY_QUERY_PRINT); }
        }
        
        /// <summary>
        /// 单一货品信息采购明细导出权限
        /// </summary>
        public static bool LIMIT_SINGLE_PTYPE_ANLI_BUY_QUERY_EXPORT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_SINGLE_PTYPE_ANLI_BUY_QUERY_EXPORT); }
        }

        /// <summary>
        /// 仓库折旧统计表权限
        /// </summary>
        public static bool LIMIT_STOCK_JY_SUM_QUERY
        {
            // The warehouse depreciation statistics table has a base key plus _PRINT and _EXPORT
            // keys, all read independently.
            get { return GetValue(Common.OperatorLimit.LIMIT_STOCK_JY_SUM_QUERY); }
        }
        
        /// <summary>
        /// 仓库折旧统计表打印权限
        /// </summary>
        public static bool LIMIT_STOCK_JY_SUM_QUERY_PRINT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_STOCK_JY_SUM_QUERY_PRINT); }
        }
        
        /// <summary>
        /// 仓库折旧统计表导出权限
        /// </summary>
        public static bool LIMIT_STOCK_JY_SUM_QUERY_EXPORT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_STOCK_JY_SUM_QUERY_EXPORT); }
        }

        /// <summary>
        /// 往来单位账款汇总表权限
        /// </summary>
        public static bool LIMIT_YSYF_TOTAL_QUERY
        {
            // The trading-unit account summary uses the LIMIT_YSYF_TOTAL_QUERY family. It is not
            // tied to the BTYPE sales or purchase keys.
            get { return GetValue(Common.OperatorLimit.LIMIT_YSYF_TOTAL_QUERY); }
        }
        
        /// <summary>
        /// 往来单位账款汇总表打印权限
        /// </summary>
        public static bool LIMIT_YSYF_TOTAL_QUERY_PRINT
        {
            get { return GetValue(Common.OperatorLimit.LIMIT_YSYF_TOTAL_QUERY_PRINT); }
        }
        
        /// <summary>
        /// 往来单位账款汇总表导出权限
        /// </summary>
        public static bool LIMIT_YSYF_TOTAL_QUERY_EXPORT
        {
            // This export flag reads only LIMIT_YSYF_TOTAL_QUERY_EXPORT. It can be true while the
            // base summary key reads false.
            get { return GetValue(Common.OperatorLimit.LIMIT_YSYF_TOTAL_QUERY_EXPORT); }
        }
    }
}
