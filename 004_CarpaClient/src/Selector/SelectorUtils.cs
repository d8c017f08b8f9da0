using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

namespace CarpaClient.Selector
{
    /// <summary>
    /// 选择器工具类
    /// </summary>
    public static partial class SelectorUtils
    {
        /// <summary>
        /// 调用选择器
        /// </summary>
        /// <param name="ReturnEvent">选择器关闭事件</param>
        /// <param name="TypeFlag">选择器类型A:商品分类 B:经手人 C:仓库 D:部门 E:职员 I:库存查询条件 K:门店 O:辅助资料 P:商品 R:往来单位 V:往来往来单位</param>
        /// <param name="SelectType">(只针对 B、O 类型) B可以:1改价员,2超出库存提前开单员,3余额查询员,,注:空为经手员子集(Sa07经手人) O选择类型 1为供货商,2为客户,3为地点,30为零售客户,31为会员客户,32为商超客户,33.串联供货单位,4为门店类型组，5为门店类型，6为属性,7为地点类型,8为岗位类型</param>
        /// <param name="Filter">(只针对 O 类型) 过滤条件 0不要过滤 1人民币账户 2非人民币账户 3现金账户 4银行账户 5销售员 6采购员 7送货员 8供货厂家 9客户 10地点 11失效商品 12汽车 13集配中心 14保管员 20弱信支账户 30采购员</param>
        public static void NoControlCallSelector(SelectorActionAfterClosed ReturnEvent, string TypeFlag, string SelectType, string Filter)
        {
            // Each shorter overload forwards to the next one and fills in a default. The full
            // chain ends with multi-select off, leaf-only off, empty parent id, empty where
            // clause, search allowed and no operator id.
            NoControlCallSelector(ReturnEvent, TypeFlag, SelectType, Filter, false);
        }

        /// <summary>
        /// 调用选择器
        /// </summary>
        /// <param name="ReturnEvent">选择器关闭事件</param>
        /// <param name="TypeFlag">选择器类型A:商品分类 B:经手人 C:仓库 D:部门 E:职员 I:库存查询条件 K:门店 O:辅助资料 P:商品 R:往来单位 V:往来往来单位</param>
        /// <param name="SelectType">(只针对 B、O 类型) B可以:1改价员,2超出库存提前开单员,3余额查询员,,注:空为经手员子集(Sa07经手人) O选择类型 1为供货商,2为客户,3为地点,30为零售客户,31为会员客户,32为商超客户,33.串联供货单位,4为门店类型组，5为门店类型，6为属性，7为地点类型,8为岗位类型</param>
        /// <param name="Filter">(只针对 O 类型) 过滤条件 0不要过滤 1人民币账户 2非人民币账户 3现金账户 4银行账户 5销售员 6采购员 7送货员 8供货厂家 9客户 10地点 11失效商品 12汽车 13集配中心 14保管员 20弱信支账户 30采购员</param>
        /// <param name="IsSelectMore">是否选择多笔->True:多笔 False:单笔</param>
        public static void NoControlCallSelector(SelectorActionAfterClosed ReturnEvent, string TypeFlag, string SelectType, string Filter, bool IsSelectMore)
        {
            NoControlCallSelector(ReturnEvent, TypeFlag, SelectType, Filter, IsSelectMore, false);
        }

        /// <summary>
        /// 调用选择器
        /// </summary>
        /// <param name="ReturnEvent">选择器关闭事件</param>
        /// <param name="TypeFlag">选择器类型A:商品分类 B:经手人 C:仓库 D:部门 E:职员 I:库存查询条件 K:门店 O:辅助资料 P:商品 R:往来单位 V:往来往来单位</param>
        /// <param name="SelectType">(只针对 B、O 类型) B可以:1改价员,2超出库存提前开单员,3余额查询员,,注:空为经手员子集(Sa07经手人) O选择类型 1为供货商,2为客户,3为地点,30为零售客户,31为会员客户,32为商超客户,33.串联供货单位,4为门店类型组，5为门店类型，6为属性，7为地点类型,8为岗位类型</param>
        /// <param name="Filter">(只针对 O 类型) 过滤条件 0不要过滤 1人民币账户 2非人民币账户 3现金账户 4银行账户 5销售员 6采购员 7送货员 8供货厂家 9客户 10地点 11失效商品 12汽车 13集配中心 14保管员 20弱信支账户 30采购员</param>
        /// <param name="IsSelectMore">是否选择多笔->True:多笔 False:单笔</param>
        /// <param name="IsSelectLeaf">是否只能选择叶子节点->True:只能选择 Flase:可以选择父节点</param>
        public static void NoControlCallSelector(SelectorActionAfterClosed ReturnEvent, string TypeFlag, string SelectType, string Filter, bool IsSelectMore, bool IsSelectLeaf)
        {
            NoControlCallSelector(ReturnEvent, TypeFlag, SelectType, Filter, IsSelectMore, IsSelectLeaf, "");
        }

        /// <summary>
        /// 调用选择器
        /// </summary>
        /// <param name="ReturnEvent">选择器关闭事件</param>
        /// <param name="TypeFlag">选择器类型A:商品分类 B:经手人 C:仓库 D:部门 E:职员 I:库存查询条件 K:门店 O:辅助资料 P:商品 R:往来单位 V:往来往来单位</param>
        /// <param name="SelectType">(只针对 B、O 类型) B可以:1改价员,2超出库存提前开单员,3余额查询员,,注:空为经手员子集(Sa07经手人) O选择类型 1为供货商,2为客户,3为地点,30为零售客户,31为会员客户,32为商超客户,33.串联供货单位,4为门店类型组，5为门店类型，6为属性，7为地点类型,8为岗位类型,9为费用类型</param>
        /// <param name="Filter">(只针对 O 类型) 过滤条件 0不要过滤 1人民币账户 2非人民币账户 3现金账户 4银行账户 5销售员 6采购员 7送货员 8供货厂家 9客户 10地点 11失效商品 12汽车 13集配中心 14保管员 20弱信支账户 30采购员</param>
        /// <param name="IsSelectMore">是否选择多笔->True:多笔 False:单笔</param>
        /// <param name="IsSelectLeaf">是否只能选择叶子节点->True:只能选择 Flase:可以选择父节点</param>
        /// <param name="ParentControlId">当只能选择叶子节点时需要取记录的info时提交父类Info用于取parId供新增模式时向树节点写入数据</param>
        public static void NoControlCallSelector(SelectorActionAfterClosed ReturnEvent, string TypeFlag, string SelectType, string Filter, bool IsSelectMore, bool IsSelectLeaf, string ParentControlId)
        {
            NoControlCallSelector(ReturnEvent, TypeFlag, SelectType, Filter, IsSelectMore, IsSelectLeaf, ParentControlId, "");
        }

        /// <summary>
        /// 调用选择器
        /// </summary>
        /// <param name="ReturnEvent">选择器关闭事件</param>
        /// <param name="TypeFlag">选择器类型A:商品分类 B:经手人 C:仓库 D:部门 E:职员 I:库存查询条件 K:门店 O:辅助资料 P:商品 R:往来单位 V:往来往来单位</param>
        /// <param name="SelectType">(只针对 B、O 类型) B可以:1改价员,2超出库存提前开单员,3余额查询员,,注:空为经手员子集(Sa07经手人) O选择类型 1为供货商,2为客户,3为地点,30为零售客户,31为会员客户,32为商超客户,33.串联供货单位,4为门店类型组，5为门店类型，6为属性，7为地点类型,8为岗位类型,9为费用类型</param>
        /// <param name="Filter">(只针对 O 类型) 过滤条件 0不要过滤 1人民币账户 2非人民币账户 3现金账户 4银行账户 5销售员 6采购员 7送货员 8供货厂家 9客户 10地点 11失效商品 12汽车 13集配中心 14保管员 20弱信支账户 30采购员</param>
        /// <param name="IsSelectMore">是否选择多笔->True:多笔 False:单笔</param>
        /// <param name="IsSelectLeaf">是否只能选择叶子节点->True:只能选择 Flase:可以选择父节点</param>
        /// <param name="ParentControlId">当只能选择叶子节点时需要取记录的info时提交父类Info用于取parId供新增模式时向树节点写入数据</param>
        /// <param name="SqlForWhere">选择器SQL语句查询条件</param>
        public static void NoControlCallSelector(SelectorActionAfterClosed ReturnEvent, string TypeFlag, string SelectType, string Filter, bool IsSelectMore, bool IsSelectLeaf, string ParentControlId, string SqlForWhere)
        {
            NoControlCallSelector(ReturnEvent, TypeFlag, SelectType, Filter, IsSelectMore, IsSelectLeaf, ParentControlId, SqlForWhere, false);
        }

        /// <summary>
        /// 调用选择器
        /// </summary>
        /// <param name="ReturnEvent">选择器关闭事件</param>
        /// <param name="TypeFlag">选择器类型A:商品分类 B:经手人 C:仓库 D:部门 E:职员 I:库存查询条件 K:门店 O:辅助资料 P:商品 R:往来单位 V:往来往来单位</param>
        /// <param name="SelectType">(只针对 B、O 类型) B可以:1改价员,2超出库存提前开单员,3余额查询员,,注:空为经手员子集(Sa07经手人) O选择类型 1为供货商,2为客户,3为地点,30为零售客户,31为会员客户,32为商超客户,33.串联供货单位,4为门店类型组，5为门店类型，6为属性，7为地点类型,8为岗位类型,9为费用类型</param>
        /// <param name="Filter">(只针对 O 类型) 过滤条件 0不要过滤 1人民币账户 2非人民币账户 3现金账户 4银行账户 5销售员 6采购员 7送货员 8供货厂家 9客户 10地点 11失效商品 12汽车 13集配中心 14保管员 20弱信支账户 30采购员</param>
        /// <param name="IsSelectMore">是否选择多笔->True:多笔 False:单笔</param>
        /// <param name="IsSelectLeaf">是否只能选择叶子节点->True:只能选择 Flase:可以选择父节点</param>
        /// <param name="ParentControlId">当只能选择叶子节点时需要取记录的info时提交父类Info用于取parId供新增模式时向树节点写入数据</param>
        /// <param name="SqlForWhere">选择器SQL语句查询条件</param>
        /// <param name="IsOnlyList">只显示选择项集，不输入检索；true 无法输入检索 false 可以输入检索；注：Referer=SearchOK是可以输入检索</param>
        public static void NoControlCallSelector(SelectorActionAfterClosed ReturnEvent, string TypeFlag, string SelectType, string Filter, bool IsSelectMore, bool IsSelectLeaf, string ParentControlId, string SqlForWhere, bool IsOnlyList)
        {
            NoControlCallSelector(ReturnEvent, TypeFlag, SelectType, Filter, IsSelectMore, IsSelectLeaf, ParentControlId, SqlForWhere, IsOnlyList, null);
        }

        /// <summary>
        /// 调用选择器
        /// </summary>
        /// <param name="ReturnEvent">选择器关闭事件</param>
        /// <param name="TypeFlag">选择器类型A:商品分类 B:经手人 C:仓库 D:部门 E:职员 I:库存查询条件 K:门店 O:辅助资料 P:商品 R:往来单位 V:往来往来单位</param>
        /// <param name="SelectType">(只针对 B、O 类型) B可以:1改价员,2超出库存提前开单员,3余额查询员,,注:空为经手员子集(Sa07经手人) O选择类型 1为供货商,2为客户,3为地点,30为零售客户,31为会员客户,32为商超客户,33.串联供货单位,4为门店类型组，5为门店类型，6为属性，7为地点类型,8为岗位类型,9为费用类型</param>
        /// <param name="Filter">(只针对 O 类型) 过滤条件 0不要过滤 1人民币账户 2非人民币账户 3现金账户 4银行账户 5销售员 6采购员 7送货员 8供货厂家 9客户 10地点 11失效商品 12汽车 13集配中心 14保管员 20弱信支账户 30采购员</param>
        /// <param name="IsSelectMore">是否选择多笔->True:多笔 False:单笔</param>
        /// <param name="IsSelectLeaf">是否只能选择叶子节点->True:只能选择 Flase:可以选择父节点</param>
        /// <param name="ParentControlId">当只能选择叶子节点时需要取记录的info时提交父类Info用于取parId供新增模式时向树节点写入数据</param>
        /// <param name="SqlForWhere">选择器SQL语句查询条件</param>
        /// <param name="IsOnlyList">只显示选择项集，不输入检索；true 无法输入检索 false 可以输入检索；注：Referer=SearchOK是可以输入检索</param>
        public static void NoControlCallSelector(SelectorActionAfterClosed ReturnEvent, string TypeFlag, string SelectType, string Filter, bool IsSelectMore, bool IsSelectLeaf, string ParentControlId,string SqlForWhere, bool IsOnlyList, string OperatorId)
        {
            // Flags travel as strings: "M"/"S" for multi or single selection, and "1"/"0" for
            // leaf-only and list-only. The selector reads these exact codes.
            IHashObject Params = new HashObject();
            Params["typeflag"] = TypeFlag;
            Params["selecttype"] = SelectType;
            Params["filter"] = Filter;
            Params["singelmore"] = (IsSelectMore ? "M" : "S");
            Params["isvch"] = (IsSelectLeaf ? "1" : "0");
            Params["isonlylist"] = (IsOnlyList ? "1" : "0");
            Params["parentcontrolid"] = ParentControlId;
            Params["sqlforwhere"] = SqlForWhere;
            // When OperatorId is null or empty, the key is left out entirely instead of being
            // stored blank.
            if (!string.IsNullOrEmpty(OperatorId))
                Params["operatorid"] = OperatorId;

            NoControlCallSelector(ReturnEvent, TypeFlag, Params);
        }

        /// <summary>
        /// 调用选择器
        /// </summary>
        /// <param name="ReturnEvent">选择器关闭事件</param>
        /// <param name="TypeFlag">选择器类型A:商品分类 B:经手人 C:仓库 D:部门 E:职员 I:库存查询条件 K:门店 O:辅助资料 P:商品 R:往来单位 V:往来往来单位>W:规格</param>
        /// <param name="Params">参数集</param>
        public static void NoControlCallSelector(SelectorActionAfterClosed ReturnEvent, string TypeFlag, IHashObject Params)
        {
            // Upper-casing happens before validation, so "p" and "P" both open the goods selector;
            // every later comparison in this class assumes an upper-case flag.
            TypeFlag = TypeFlag.ToUpper();
            //检查参数
            if (!SelectorUtils_Check.CheckTypeFlag(TypeFlag))
            {
                // An unknown flag shows an alert and returns without opening anything, so
                // ReturnEvent is never called in that case.
                UIUtils.CheckAlert(true, "TC类型不在定义范围！");
                return;
            }
            //设置参数
            Params["typeflag"] = TypeFlag;
            // Filter is normalised to an empty string so that a missing key and an empty value
            // behave the same. AddEnabled treats any non-empty filter on a non-O selector as
            // "cannot add".
            Params["filter"] = Params.GetValue<string>("filter", "");
            // For B and O selectors the parameter check can stop the call after it has already
            // shown its own alert, so callers get no callback here either.
            if (!SelectorUtils_Check.CheckSelectorParams(Params, "")) { return; }

            // This object is built but never passed on; only Params reaches the dialog.
            IHashObject newParams = new HashObject();

            //设置参数回调类型为报表类型
            ReportSelectorVAction ReportSelectorAction = new ReportSelectorVAction() { PageParams = Params, AfterClosed = ReturnEvent };
            // The dialog is modal, and ReturnEvent is attached as AfterClosed, so results arrive
            // through the callback rather than as a return value.
            ReportSelectorAction.ExecuteModal();
        }

        /// <summary>
        /// 设置选择器操作符
        /// </summary>
        /// <param name="edit">选择器</param>
        /// <param name="OperatorId">操作符</param>
        public static void SetSelectorOperatorId(XWSelectorEdit edit, string OperatorId)
        {
            // These setters write into the edit's page parameters, so they only take effect the
            // next time that edit opens its selector.
            edit.SelectorPageParams["operatorid"] = OperatorId;
        }

        /// <summary>
        /// 设置选择器父类Id
        /// </summary>
        /// <param name="edit">选择器</param>
        /// <param name="ParentControlId">选择器父类Id</param>
        public static void SetSelectorEditParentId(this XWSelectorEdit edit, string ParentControlId)
        {
            edit.SelectorPageParams["parentcontrolid"] = ParentControlId;
        }

        /// <summary>
        /// 设置选择器子元素选择控件清除
        /// </summary>
        /// <param name="edit">选择器</param>
        /// <param name="ClearChildrenControls">选择器需要清除的子元素，使用“|”链接</param>
        public static void SetSelectorEditClearChildrenControls(XWSelectorEdit edit, string ClearChildrenControls)
        {
            (edit.Selector as ReportSelector).SetClearChildrenControls(ClearChildrenControls);
        }

        /// <summary>
        /// 根据父类Id改变列表
        /// </summary>
        /// <param name="edit">选择器</param>
        /// <param name="lstSet">数据集</param>
        public static void ChangeSetByParentControlId(XWSelectorEdit edit, IList lstSet)
        {
            (edit.Selector as ReportSelector).ChangeSetByParentControlId(lstSet);
        }

        /// <summary>
        /// 设置选择器选择类型
        /// </summary>
        /// <param name="edit">选择器</param>
        /// <param name="SelectType">选择类型  1为供货商,2为客户,3为地点,30为零售客户,31为会员客户,32为商超客户,33.串联供货单位,4为门店类型组，5为门店类型，6为属性，7为地点类型,8为岗位类型,9为费用类型</param>
        public static void SetSelectorSelectType(this XWSelectorEdit edit, string SelectType)
        {
            edit.SelectorPageParams["selecttype"] = SelectType;
        }

        /// <summary>
        /// 设置选择器SQL语句的Where条件
        /// </summary>
        /// <param name="edit">选择器</param>
        /// <param name="SqlForWhere">SQL的Where条件</param>
        public static void SetSelectorSqlForWhere(this XWSelectorEdit edit, string SqlForWhere)
        {
            edit.SelectorPageParams["sqlforwhere"] = SqlForWhere;
        }

        /// <summary>
        /// 是否只显示列表
        /// </summary>
        /// <param name="edit">选择器</param>
        /// <param name="IsOnlyList">true 只显示列表 false 可以检索</param>
        public static void SetSelectorIsOnlyList(XWSelectorEdit edit, bool IsOnlyList)
        {
            edit.SelectorPageParams["isonlylist"] = (IsOnlyList ? "1" : "0");
        }

        /// <summary>
        /// 设置选择器返回字段
        /// </summary>
        /// <param name="edit">选择器</param>
        /// <param name="DataField">值字段</param>
        /// <param name="DisplayField">显示字段</param>
        public static void SetSelectorReturnField(XWSelectorEdit edit, string DataField, string DisplayField)
        {
            // Field names are lower-cased before storage. Empty arguments leave any previously set
            // field unchanged instead of clearing it.
            if (!string.IsNullOrEmpty(DataField))
                edit.SelectorPageParams["returndatafield"] = DataField.ToLower();

            if (!string.IsNullOrEmpty(DisplayField))
                edit.SelectorPageParams["returndisplayfield"] = DisplayField.ToLower();
        }

        /// <summary>
        /// 选择器选择完成后调用函数
        /// </summary>
        /// <param name="edit">选择器</param>
        /// <param name="ReturnEvent">返回事件</param>
        public static void SetSelectorReturnEvent(this XWSelectorEdit edit, SelectorAfterSelected ReturnEvent)
        {
            (edit.Selector as ReportSelector).AfterSelected = ReturnEvent;
        }

        /// <summary>
        /// 选择器回车后调用函数
        /// </summary>
        /// <param name="edit">选择器</param>
        /// <param name="ReturnEvent">返回事件</param>
        public static void SetSelectorAfterEnterEvent(XWSelectorEdit edit, SelectorAfterEnterPress ReturnEvent)
        {
            (edit.Selector as ReportSelector).AfterEnterPress = ReturnEvent;
        }

        /// <summary>
        /// 判断是否能增加
        /// </summary>
        /// <param name="Params">参数集</param>
        /// <returns>true 可增加 false 不可增加</returns>
        public static bool AddEnabled(IHashObject Params)
        {
            string parid = "";
            string parentcontrolid = Params.GetValue<string>("parentcontrolid", "");

            // A list-only or filtered selector never allows adding unless its type is O. For O,
            // the select type decides further down.
            if (Params.GetValue<bool>("isonlylist") && Params.GetValue<string>("typeflag") != "O")
                return false;

            if (!string.IsNullOrEmpty(Params.GetValue<string>("filter")) && Params.GetValue<string>("typeflag") != "O")
                return false;

            // paridfield holds the name of another key, and the parent id is read from that key.
            // For example, paridfield = "pid" reads Params["pid"].
            if (!string.IsNullOrEmpty(Params.GetValue<string>("paridfield")))
                parid = Params.GetValue<string>(Params.GetValue<string>("paridfield"));

            // A missing parent id falls back to "00000", which the A, B and C cases treat as the
            // root and refuse. This makes the IsNullOrEmpty checks that follow always true.
            if (string.IsNullOrEmpty(parid))
                parid = "00000";

            switch (Params.GetValue<string>("typeflag"))
            {
                case "A":
                    if (!string.IsNullOrEmpty(parid) && parid != "00000")
                    {
                        // The first five characters of parentcontrolid select a permission set.
                        // The prefix "00004" uses the jm_* limits, and every other prefix uses the
                        // ordinary limits. Substring(0, 5) throws if a non-empty id is shorter
                        // than five characters.
                        if (!string.IsNullOrEmpty(parentcontrolid) && parentcontrolid.Substring(0, 5) == "00004")
                        {
                            if (Params.GetValue<bool>("jm_a_limit"))
                                return true;
                        }
                        else if (Params.GetValue<bool>("a_limit"))
                            return true;
                    }
                    break;
                case "B":
                    if (!string.IsNullOrEmpty(parid) && parid != "00000")
                    {
                        if (!string.IsNullOrEmpty(parentcontrolid) && parentcontrolid.Substring(0, 5) == "00004")
                        {
                            // For B, the first five characters of the parent id pick the limit
                            // key. With the "00004" parent control only "00006" is accepted.
                            // Otherwise "00001", "00002" and "00003" map to gys_, kh_ and
                            // dxdw_limit. Any other prefix returns false.
                            if (parid.Substring(0, 5) == "00006" && Params.GetValue<bool>("jm_kh_limit"))
                                return true;
                        }
                        else
                        {
                            if (parid.Substring(0, 5) == "00001" && Params.GetValue<bool>("gys_limit"))
                                return true;
                            else if (parid.Substring(0, 5) == "00002" && Params.GetValue<bool>("kh_limit"))
                                return true;
                            else if (parid.Substring(0, 5) == "00003" && Params.GetValue<bool>("dxdw_limit"))
                                return true;
                        }
                    }
                    break;
                case "C":
                    if (!string.IsNullOrEmpty(parid) && parid != "00000")
                    {
                        // Both accepted prefixes check the same bc_limit key.
                        if (parid.Substring(0, 5) == "00001" && Params.GetValue<bool>("bc_limit"))
                            return true;
                        else if (parid.Substring(0, 5) == "00004" && Params.GetValue<bool>("bc_limit"))
                            return true;
                    }
                    break;
                case "D":
                    if (!string.IsNullOrEmpty(parentcontrolid) && parentcontrolid.Substring(0, 5) == "00004")
                    {
                        if (Params.GetValue<bool>("jm_d_limit"))
                            return true;
                    }
                    else if (Params.GetValue<bool>("d_limit"))
                        return true;
                    break;
                case "E":
                    if (!string.IsNullOrEmpty(parentcontrolid) && parentcontrolid.Substring(0, 5) == "00004")
                    {
                        if (Params.GetValue<bool>("jm_e_limit"))
                            return true;
                    }
                    else if (Params.GetValue<bool>("e_limit"))
                        return true;
                    break;
                case "K":
                    if (!string.IsNullOrEmpty(parentcontrolid) && parentcontrolid.Substring(0, 5) == "00004")
                    {
                        if (Params.GetValue<bool>("jm_k_limit"))
                            return true;
                    }
                    else if (Params.GetValue<bool>("k_limit"))
                        return true;
                    break;
                case "P":
                    // P, N and W depend only on their own limit flag and ignore the parent id.
                    return Params.GetValue<bool>("p_limit");
                case "N":
                    return Params.GetValue<bool>("c_limit");
                case "W":
                    return Params.GetValue<bool>("s_limit");
                case "O":
                    // For O, only select types "4" and "2" can ever be added. All others fall
                    // through to false. AddBaseInfo mirrors the same two types.
                    if (Params.GetValue<string>("selecttype") == "4")
                        return Params.GetValue<bool>("o4_limit");
                    else if (Params.GetValue<string>("selecttype") == "2")
                    {
                        return Params.GetValue<bool>("o2_limit");
                    }
                    break;
                default:
                    break;
            }
            return false;
        }

        /// <summary>
        /// 增加基本信息资料
        /// </summary>
        /// <param name="Params">参数</param>
        public static void AddBaseInfo(IHashObject Params, EventHandler callback)
        {
            PageAction pageAction;
            Form form = new Form();
            // Unlike AddEnabled, this reads "parid" directly and does not follow paridfield.
            string parid = Params.GetValue<string>("parid");
            if (string.IsNullOrEmpty(parid))
                parid = "00000";
            String parentcontrolid = Params.GetValue<string>("parentcontrolid", "");

            switch (Params.GetValue<string>("typeflag"))
            {
                case "A":
                    // For A, B, D and E, any branch whose prefix is not "00004" is forced to
                    // "00001". The result is passed on as branchid, so only these two branch
                    // values ever reach those edit pages.
                    if (string.IsNullOrEmpty(parentcontrolid))
                        parentcontrolid = "00001";
                    if (parentcontrolid.Substring(0, 5) != "00004")
                        parentcontrolid = "00001";
                    pageAction = new CarpaClient.Base.AtypeEditAction();
                    pageAction.PageParams["parid"] = parid;
                    pageAction.PageParams["branchid"] = parentcontrolid;
                    pageAction.ExecuteModal();
                    form = pageAction.Form;
                    break;
                case "B":
                    if (string.IsNullOrEmpty(parentcontrolid))
                        parentcontrolid = "00001";
                    if (parentcontrolid.Substring(0, 5) != "00004")
                        parentcontrolid = "00001";
                    // B falls back to "00000" above when parid is missing, so a missing parent
                    // always hits this alert and nothing opens.
                    if (UIUtils.CheckAlert(string.IsNullOrEmpty(parid) || parid == "00000", "增加往来单位取父级ID错误，不能新增！"))
                        return;
                    pageAction = new CarpaClient.Base.BtypeEditAction();
                    pageAction.PageParams["parid"] = parid;
                    pageAction.PageParams["branchid"] = parentcontrolid;
                    pageAction.ExecuteModal();
                    form = pageAction.Form;
                    break;
                case "C":
                    pageAction = new CarpaClient.Base.BranchEditAction();
                    pageAction.PageParams["parid"] = parid;
                    pageAction.ExecuteModal();
                    form = pageAction.Form;
                    break;
                case "D":
                    if (string.IsNullOrEmpty(parentcontrolid))
                        parentcontrolid = "00001";
                    if (parentcontrolid.Substring(0, 5) != "00004")
                        parentcontrolid = "00001";
                    pageAction = new CarpaClient.Base.DeptEditAction();
                    pageAction.PageParams["parid"] = parid;
                    pageAction.PageParams["branchid"] = parentcontrolid;
                    pageAction.ExecuteModal();
                    form = pageAction.Form;
                    break;
                case "E":
                    if (string.IsNullOrEmpty(parentcontrolid))
                        parentcontrolid = "00001";
                    if (parentcontrolid.Substring(0, 5) != "00004")
                        parentcontrolid = "00001";
                    pageAction = new CarpaClient.Base.EmployeeEditAction();
                    pageAction.PageParams["parid"] = parid;
                    pageAction.PageParams["branchid"] = parentcontrolid;
                    pageAction.ExecuteModal();
                    form = pageAction.Form;
                    break;
                case "K":
                    // K passes parentcontrolid unnormalised and possibly empty as branchid.
                    pageAction = new CarpaClient.Base.StockEditAction();
                    pageAction.PageParams["parid"] = parid;
                    pageAction.PageParams["branchid"] = parentcontrolid;
                    pageAction.ExecuteModal();
                    form = pageAction.Form;
                    break;
                case "P":
                    pageAction = new CarpaClient.Base.PtypeEditAction();
                    pageAction.PageParams["parid"] = parid;
                    pageAction.ExecuteModal();
                    form = pageAction.Form;
                    break;
                    case "N":
                    pageAction = new CarpaClient.Base.ColorEditAction();
                    pageAction.PageParams["parid"] = parid;
                    pageAction.ExecuteModal();
                    form = pageAction.Form;
                    break;
                case "W":
                    pageAction = new CarpaClient.Base.SizeEditAction();
                    pageAction.PageParams["parid"] = parid;
                    pageAction.ExecuteModal();
                    form = pageAction.Form;
                    break;
                case "O":
                    if (Params.GetValue<string>("selecttype") == "4")
                    {
                        pageAction = new CarpaClient.Base.AttributeEidtAction();
                        // For O, the parent control id is passed as the assist type id, not as a
                        // parent record id.
                        pageAction.PageParams["AssistTypeid"] = Params.GetValue<string>("parentcontrolid", "");
                        pageAction.ExecuteModal();
                        form = pageAction.Form;
                    }
                    else if (Params.GetValue<string>("selecttype") == "2")
                    {
                        pageAction = new CarpaClient.Base.SizeGroupEditAction();
                        pageAction.PageParams["AssistTypeid"] = Params.GetValue<string>("parentcontrolid", "");
                        pageAction.ExecuteModal();
                        form = pageAction.Form;
                    }
                    break;
                default:
                    break;
            }

            // form starts as a fresh Form, so for an unmatched type or select type the handler is
            // attached to a form that is never shown, and callback does not run. callback only
            // runs when the opened edit form closes.
            if (form != null)
                form.Closed += new System.EventHandler(delegate(object sender, EventArgs e) { callback(sender, e); });
        }


    }

    /// <summary>
    /// 选择器基础类参数检测
    /// </summary>
    public static class SelectorUtils_Check
    {
        /// <summary>
        /// 判断选择器类型是否正确
        /// </summary>
        /// <param name="TypeFlag">选择器类型</param>
        /// <returns>true 正常 false 不正常</returns>
        public static bool CheckTypeFlag(string TypeFlag)
        {
            // N (colour) and W (size) are accepted here and handled by AddEnabled and AddBaseInfo,
            // though the parameter documentation omits N.
            if (TypeFlag != "A" && TypeFlag != "B" && TypeFlag != "C" && TypeFlag != "D" && TypeFlag != "E" && TypeFlag != "I" && TypeFlag != "K" && TypeFlag != "O" && TypeFlag != "P" && TypeFlag != "R" && TypeFlag != "V" && TypeFlag != "N" && TypeFlag != "W")
                return false;
            return true;
        }

        /// <summary>
        /// 检查选择器参数
        /// </summary>
        /// <param name="Params">参数集</param>
        /// <param name="strLabel">标签</param>
        /// <returns>true 正常 false 不正常</returns>
        public static bool CheckSelectorParams(IHashObject Params, string strLabel)
        {
            // The label is cut at the first ASCII or full-width colon. For example, "仓库：" becomes
            // "仓库". A colon in the first position is kept, because the cut needs i > 0.
            if (strLabel == null) { strLabel = ""; }
            int i = strLabel.IndexOf(":");
            if (i > 0) { strLabel = strLabel.Substring(0, i); }
            i = strLabel.IndexOf("：");
            if (i > 0) { strLabel = strLabel.Substring(0, i); }

            // Params must already contain "typeflag", or ToString throws. NoControlCallSelector
            // sets it before calling this.
            switch (Params["typeflag"].ToString())
            {
                //经手人
                case "B":
                    if (!Params.ContainsKey("selecttype") || string.IsNullOrEmpty(Params.GetValue<string>("selecttype")))
                    {
                        // CheckAlert is called with true, so it always shows the message and the
                        // method returns false.
                        if (UIUtils.CheckAlert(true, "未设置选择类型！"))
                        {
                            return false;
                        }
                    }
                    break;
                //辅助核算
                case "O":
                    if (!Params.ContainsKey("selecttype") || string.IsNullOrEmpty(Params.GetValue<string>("selecttype")))
                    {
                        if (UIUtils.CheckAlert(true, "未设置选择类型！"))
                        {
                            return false;
                        }
                    }

                    // Select types "4" and "5" need a parent control id, because the records
                    // belong to a parent item.
                    if (UIUtils.CheckAlert((Params.GetValue<string>("selecttype") == "4" || Params.GetValue<string>("selecttype") == "5") && string.IsNullOrEmpty(Params.GetValue<string>("parentcontrolid", "")), "未定义所属父类Id！"))
                    {
                        return false;
                    }
                    break;
                default:
                    break;
            }
            return true;
        }

        /// <summary>
        /// 判断是否包含非法字符
        /// </summary>
        /// <param name="strInput">输入源</param>
        /// <returns></returns>
        public static string GetStringErrChar(string strInput)
        {
            char c;
            // Only the single quote is reported. The first one found is returned, and "" means
            // none. A null input throws.
            char[] cArr = strInput.ToCharArray();
            for (int i = 0; i < cArr.Length; i++)
            {
                c = cArr[i];
                switch (c)
                {
                    case '\'':
                        return c.ToString();
                }
            }
            return "";
        }

    }
}
