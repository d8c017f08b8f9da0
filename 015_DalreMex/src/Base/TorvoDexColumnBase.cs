/*
 * Holds a serializable description of one grid column and turns it into a live grid column object.
 * CreateTorvoDexColumn picks the concrete column class by comparing ColumnType with each
 * candidate's full type name. It then copies the shared settings through SetColumnPublicInfo and
 * adds the extra settings that class uses. Plain Column entries recurse over Children to build
 * nested header columns. An unknown type, or a selector or base-info column without TypeName,
 * raises an exception instead of returning a column.
 */
using Galbenia.Common;
using Galbenia.Windows.Controls;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace DalreMex.Base {
    /// <summary>
    /// 表格列定义
    /// </summary>
    public class TorvoDexColumnBase {
        /// <summary>
        /// 是否自动合并
        /// </summary>
        public bool AutoMerge { get; set; }
        /// <summary>
        /// 列类型（XXColumn）
        /// </summary>
        public string ColumnType { get; set; }
        /// <summary>
        /// 列名
        /// </summary>
        public string ColumnName { get; set; }
        /// <summary>
        /// 数据绑定字段名
        /// </summary>
        public string DataField { get; set; }
        /// <summary>
        /// 列标题
        /// </summary>
        public string Caption { get; set; }

        /// <summary>
        /// 是否只读
        /// </summary>
        public bool IsReadOnly { get; set; }
        /// <summary>
        /// 是否可见
        /// </summary>
        public bool IsVisible { get; set; }
        /// <summary>
        /// 是否可用
        /// </summary>
        public bool IsEnabled { get; set; }
        /// <summary>
        /// 在界面设计中是否可见(this.IsVisible==true才编辑)
        /// </summary>
        public bool DesignVisible { get; set; }
        /// <summary>
        /// 允许排序
        /// </summary>
        public bool AllowSort { get; set; }
        /// <summary>
        /// 允许移位
        /// </summary>
        public bool AllowReorder { get; set; }
        /// <summary>
        /// 允许隐藏
        /// </summary>
        public bool AllowHide { get; set; }
        /// <summary>
        /// 宽度
        /// </summary>
        public double Width { get; set; }
        /// <summary>
        /// 子节点
        /// </summary>
        public IList<TorvoDexColumnBase> Children { get; set; }

        /// <summary>
        /// NumberColumn数字类型
        /// </summary>
        public NumberType NumberType { get; set; }
        /// <summary>
        /// NumberColumn小数位数
        /// </summary>
        public int DecimalScale { get; set; }
        /// <summary>
        /// NumberColumn四舍五入方式
        /// </summary>
        public NumberRoundMode RoundMode { get; set; }
        /// <summary>
        /// 合计方式
        /// </summary>
        public ColumnSummaryKind SummaryKind { get; set; }
        /// <summary>
        /// 关联的类型名称
        /// </summary>
        /// <remarks>比如：XWBaseInfo-->XW.Cool.Biz.BaseInfoDomain.BaseInfoService</remarks>
        public string TypeName { get; set; }
        /// <summary>
        /// 关联类型的显示字段名
        /// </summary>
        public string DisplayFields { get; set; }
        /// <summary>
        /// 关联类型的显示内容
        /// </summary>
        /// <remarks>XWSelectorColumn中使用</remarks>
        public string DisplayCaptions { get; set; }
        /// <summary>
        /// 引用信息替换文本（组成：{返回字段名1}中间文本{返回字段名2}）
        /// </summary>
        public string ReplaceText { get; set; }
        /// <summary>
        /// XWBaseInfo类型的选择参数
        /// </summary>
        public object Params { get; set; }
        /// <summary>
        /// 返回字段
        /// </summary>
        /// <remarks>此属性为XWBaseInfoColumn专用属性，设置后所有双击字段均需设定返回字段
        /// 本属性主要用于批量返回值，如Text="{BaseInfoName}{BaseInfoCode}"则此列需要BaseInfoName、BaseInfoCode两个字段互相替换，
        /// 当设置此属性，可以将文本所替代的字段统一设置到此属性，中间用逗号隔离。</remarks>
        public string ReturnFields { get; set; }

        /// <summary>
        /// 实例化基本类型
        /// </summary>
        public TorvoDexColumnBase() {
            // These defaults give a visible, enabled and read-only column 80 wide that can be
            // sorted, hidden and reordered, with 4-place decimal numbers. ColumnType and Children
            // stay null, so the factory throws for a new instance until ColumnType is set.
            IsVisible = true;
            IsEnabled = true;
            DesignVisible = true;
            IsReadOnly = true;//默认只读
            AutoMerge = false;
            AllowSort = true;
            AllowHide = true;
            AllowReorder = true;
            Width = 80;
            NumberType = NumberType.Decimal;
            DecimalScale = 4;
            RoundMode = NumberRoundMode.Auto;
        }

        /// <summary>
        /// 设定列公共属性
        /// </summary>
        static void SetColumnPublicInfo(Column Col, TorvoDexColumnBase ColumnInfo) {
            // Empty or null names leave whatever the new column already holds, so an unset
            // description does not overwrite the column's own default.
            if (!string.IsNullOrEmpty(ColumnInfo.ColumnName)) { Col.ColumnName = ColumnInfo.ColumnName; }
            if (!string.IsNullOrEmpty(ColumnInfo.DataField)) { Col.DataField = ColumnInfo.DataField; }
            // Falls back to the data field as the column name, so a description with only
            // DataField = "Amount" yields ColumnName "Amount".
            if (string.IsNullOrEmpty(Col.ColumnName) && !string.IsNullOrEmpty(Col.DataField)) { Col.ColumnName = ColumnInfo.DataField; }//未设定列名时，取字段名
            // A null caption becomes an empty header text rather than null.
            Col.Caption = ColumnInfo.Caption ?? "";
            // Every column built here gets centred header text; the description has no setting for
            // header alignment.
            Col.HeaderAlign = HorizontalAlignment.Center;
            Col.IsVisible = ColumnInfo.IsVisible;
            Col.IsEnabled = ColumnInfo.IsEnabled;
            Col.DesignVisible = ColumnInfo.DesignVisible;
            Col.IsReadOnly = ColumnInfo.IsReadOnly;
            // The double goes through the DataGridLength(double) constructor, which gives a fixed
            // pixel width, so the default 80 means 80 pixels.
            Col.Width = new DataGridLength(ColumnInfo.Width);
            Col.AutoMerge = ColumnInfo.AutoMerge;
            Col.AllowSort = ColumnInfo.AllowSort;
            Col.AllowHide = ColumnInfo.AllowHide;
            Col.AllowReorder = ColumnInfo.AllowReorder;
        }
        /// <summary>
        /// 创建表格列，并自动赋值
        /// </summary>
        public static object CreateTorvoDexColumn(TorvoDexColumnBase ColumnInfo) {
            //***********表格列类型转换
            if (typeof(Column).ToString() == ColumnInfo.ColumnType) {
                //***********普通文本列
                Column col = new Column();
                // Shared settings are applied before the child loop, so each nested column is
                // built independently of its parent's values.
                SetColumnPublicInfo(col, ColumnInfo);                
                if (!string.IsNullOrEmpty(ColumnInfo.ReplaceText)) col.ReplaceText = ColumnInfo.ReplaceText;
                if (ColumnInfo.Children != null && ColumnInfo.Children.Count > 0) {
                    foreach (TorvoDexColumnBase ChildrenCol in ColumnInfo.Children) {
                        // Each child goes through the same factory, so nesting can go to any
                        // depth, and a child with an unknown ColumnType makes the whole parent
                        // call throw.
                        var colChildren = CreateTorvoDexColumn(ChildrenCol) as Column;
                        if (colChildren != null) {
                            col.Children.Add(colChildren);
                            // The match is a case-insensitive substring test, so "RowExpander" or
                            // "ExpandFlag" both lock the child against hiding and moving. This
                            // overrides what the child's own AllowHide and AllowReorder said,
                            // because it runs after the child was built.
                            if (colChildren.ColumnName.ToLower().IndexOf("expand") >= 0) {
                                colChildren.AllowHide = false;
                                colChildren.AllowReorder = false;
                            }
                        }
                    }
                }
                return col;
            } else if (typeof(XWSelectorColumn).ToString() == ColumnInfo.ColumnType) {
                //***********引用列
                XWSelectorColumn col = new XWSelectorColumn();
                // Shared settings are applied before the TypeName check, so the exception is
                // raised on a column that is already partly filled and then discarded.
                SetColumnPublicInfo(col, ColumnInfo);
                if (!string.IsNullOrEmpty(ColumnInfo.ReplaceText)) col.ReplaceText = ColumnInfo.ReplaceText;
                // A selector column cannot be built without TypeName, so a null or empty value
                // stops creation here.
                if (string.IsNullOrEmpty(ColumnInfo.TypeName)) throw (new System.Exception("【XWSelectorColumn】列类型，必须指定【TypeName】属性！"));
                    col.TypeName = ColumnInfo.TypeName;
                col.Params = ColumnInfo.Params;
                // The plural DisplayFields text is copied as-is into the column's singular
                // DisplayField property, including null.
                col.DisplayField = ColumnInfo.DisplayFields;
                return col;
            } else if (typeof(TextColumn).ToString() == ColumnInfo.ColumnType) {
                //***********文本列
                TextColumn col = new TextColumn();
                // A text column copies only the shared settings and the optional replacement text.
                SetColumnPublicInfo(col, ColumnInfo);
                if (!string.IsNullOrEmpty(ColumnInfo.ReplaceText)) col.ReplaceText = ColumnInfo.ReplaceText;
                return col;
            } else if (typeof(NumberColumn).ToString() == ColumnInfo.ColumnType) {
                //***********基本数字列
                NumberColumn col = new NumberColumn();
                SetColumnPublicInfo(col, ColumnInfo);
                if (!string.IsNullOrEmpty(ColumnInfo.ReplaceText)) col.ReplaceText = ColumnInfo.ReplaceText;
                // Converting an enum or an int to a string never gives an empty result, so
                // NumberType, DecimalScale and RoundMode are copied in every case, including the
                // constructor defaults Decimal, 4 and Auto.
                if (!string.IsNullOrEmpty(ColumnInfo.NumberType.ToString())) col.NumberType = ColumnInfo.NumberType;
                if (!string.IsNullOrEmpty(ColumnInfo.DecimalScale.ToString())) col.DecimalScale = ColumnInfo.DecimalScale;
                if (!string.IsNullOrEmpty(ColumnInfo.RoundMode.ToString())) col.RoundMode = ColumnInfo.RoundMode;
                // SummaryKind is copied without a check, so an unset description passes the enum's
                // default value.
                col.SummaryKind = ColumnInfo.SummaryKind;
                return col;
            } else if (typeof(XWNumberColumn).ToString() == ColumnInfo.ColumnType) {
                //***********数字引用列
                XWNumberColumn col = new XWNumberColumn();
                // Takes the same number settings as NumberColumn, but TypeName is optional here,
                // so no exception is raised when it is missing.
                SetColumnPublicInfo(col, ColumnInfo);
                if (!string.IsNullOrEmpty(ColumnInfo.ReplaceText)) col.ReplaceText = ColumnInfo.ReplaceText;
                if (!string.IsNullOrEmpty(ColumnInfo.NumberType.ToString())) col.NumberType = ColumnInfo.NumberType;
                if (!string.IsNullOrEmpty(ColumnInfo.DecimalScale.ToString())) col.DecimalScale = ColumnInfo.DecimalScale;
                if (!string.IsNullOrEmpty(ColumnInfo.RoundMode.ToString())) col.RoundMode = ColumnInfo.RoundMode;
                col.SummaryKind = ColumnInfo.SummaryKind;
                // TypeName is copied only when non-empty, so an empty value leaves the column's
                // own default.
                if (!string.IsNullOrEmpty(ColumnInfo.TypeName)) col.TypeName = ColumnInfo.TypeName;
                return col;
            } else if (typeof(XWBaseInfoColumn).ToString() == ColumnInfo.ColumnType) {
                //***********基本信息列
                XWBaseInfoColumn col = new XWBaseInfoColumn();
                // ReturnFields is copied before the TypeName check, so the order of these two
                // steps does not change the outcome of a failed build.
                SetColumnPublicInfo(col, ColumnInfo);
                if (!string.IsNullOrEmpty(ColumnInfo.ReplaceText)) col.ReplaceText = ColumnInfo.ReplaceText;
                if (!string.IsNullOrEmpty(ColumnInfo.ReturnFields)) col.ReturnFields = ColumnInfo.ReturnFields;
                // The base-info column requires TypeName, like the selector column does.
                if (string.IsNullOrEmpty(ColumnInfo.TypeName)) throw (new System.Exception("【XWBaseInfoColumn】列类型，必须指定【TypeName】属性！"));
                    col.TypeName = ColumnInfo.TypeName;
                col.DisplayFields = ColumnInfo.DisplayFields;
                col.DisplayCaptions = ColumnInfo.DisplayCaptions;
                // Expansion is switched on for every base-info column, regardless of anything in
                // the description.
                col.AllowExpand = true;
                return col;
            } else if (typeof(CheckBoxColumn).ToString() == ColumnInfo.ColumnType) {
                //***********复选列
                CheckBoxColumn col = new CheckBoxColumn();
                // A check box column takes only the shared settings; ReplaceText is ignored even
                // when set.
                SetColumnPublicInfo(col, ColumnInfo);
                return col;
            } else if (typeof(DateTimeColumn).ToString() == ColumnInfo.ColumnType) {
                //***********日期时间列
                DateTimeColumn col = new DateTimeColumn();
                // Date-time, date and drop-down columns take only the shared settings plus the
                // optional replacement text.
                SetColumnPublicInfo(col, ColumnInfo);
                if (!string.IsNullOrEmpty(ColumnInfo.ReplaceText)) col.ReplaceText = ColumnInfo.ReplaceText;
                return col;
            } else if (typeof(DateColumn).ToString() == ColumnInfo.ColumnType) {
                //***********日期列
                DateColumn col = new DateColumn();
                SetColumnPublicInfo(col, ColumnInfo);
                if (!string.IsNullOrEmpty(ColumnInfo.ReplaceText)) col.ReplaceText = ColumnInfo.ReplaceText;
                return col;
            } else if (typeof(DropDownColumn).ToString() == ColumnInfo.ColumnType) {
                //***********下拉列
                DropDownColumn col = new DropDownColumn();
                SetColumnPublicInfo(col, ColumnInfo);
                if (!string.IsNullOrEmpty(ColumnInfo.ReplaceText)) col.ReplaceText = ColumnInfo.ReplaceText;
                return col;
            } else {
                // Reached when ColumnType is null, misspelled, differs in letter case, or lacks
                // the namespace, because each test above is an exact string comparison against the
                // full type name.
                throw (new System.Exception("表格列类型超出定义范围！"));
            }
        }
    }
}
