/*
 * Extension methods that copy a grid column into a new column of the same type. Each copy takes
 * the caption, column name and data field, plus the few settings its type needs: length, precision
 * and scale, or selector type and display field. Every other property of the new column keeps its
 * default. The source column is only read, so the copy can be changed or placed without touching
 * the original.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient
{
    public static class GridControlExtension
    {
        /// <summary>
        /// 克隆字符列（只考虑比较关键的属性）
        /// </summary>
        public static TextColumn Clone(this TextColumn ctrl)
        {
            TextColumn newitem = new TextColumn();
            newitem.Caption = ctrl.Caption;
            newitem.ColumnName = ctrl.ColumnName;
            newitem.DataField = ctrl.DataField;
            // MaxLength is the only text-specific setting copied, so the copy keeps the source's
            // input length limit.
            newitem.MaxLength = ctrl.MaxLength;
            return newitem;
        }
        /// <summary>
        /// 克隆数字列（只考虑比较关键的属性）
        /// </summary>
        public static NumberColumn Clone(this NumberColumn ctrl)
        {
            NumberColumn newitem = new NumberColumn();
            newitem.Caption = ctrl.Caption;
            newitem.ColumnName = ctrl.ColumnName;
            newitem.DataField = ctrl.DataField;
            // Both decimal settings are copied together; any other numeric setting stays at the
            // new column's default.
            newitem.DecimalPrecision = ctrl.DecimalPrecision;
            newitem.DecimalScale = ctrl.DecimalScale;
            return newitem;
        }

        /// <summary>
        /// 克隆选择列（只考虑比较关键的属性）
        /// </summary>
        public static XWSelectorColumn Clone(this XWSelectorColumn ctrl)
        {
            XWSelectorColumn newitem = new XWSelectorColumn();
            newitem.Caption = ctrl.Caption;
            newitem.ColumnName = ctrl.ColumnName;
            newitem.DataField = ctrl.DataField;
            // TypeName and DisplayField are copied along with the shared fields, so the copy keeps
            // the same selector type and display field.
            newitem.TypeName = ctrl.TypeName;
            newitem.DisplayField = ctrl.DisplayField;
            return newitem;
        }

        /// <summary>
        /// 克隆日期列（只考虑比较关键的属性）
        /// </summary>
        public static DateColumn Clone(this DateColumn ctrl)
        {
            // Date columns copy only the three shared properties.
            DateColumn newitem = new DateColumn();
            newitem.Caption = ctrl.Caption;
            newitem.ColumnName = ctrl.ColumnName;
            newitem.DataField = ctrl.DataField;
            return newitem;
        }
    }
}
