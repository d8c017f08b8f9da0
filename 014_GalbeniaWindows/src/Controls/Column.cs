using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// Kinds of number that number editors and columns hold.
    /// </summary>
    public enum NumberType
    {
        Integer,
        Decimal,
    }

    /// <summary>
    /// How a number is rounded to its decimal scale; Round, Ceiling and Floor keep the values 0,
    /// 1 and 2 that stored settings use, and Auto takes the number type's own mode.
    /// </summary>
    public enum NumberRoundMode
    {
        Round = 0,
        Ceiling = 1,
        Floor = 2,
        Auto = 3,
    }

    /// <summary>
    /// What a column's summary row shows.
    /// </summary>
    public enum ColumnSummaryKind
    {
        None,
        Sum,
        Avg,
    }

    /// <summary>
    /// A grid column bound to one field of the rows (each row a HashObject); a column with
    /// Children is a band whose header spans them.
    /// </summary>
    public class Column : DataGridTextColumn
    {
        readonly List<Column> children = new List<Column>();
        string dataField;

        public Column()
        {
            IsEnabled = true;
            DesignVisible = true;
            AllowHide = true;
        }

        public string ColumnName { get; set; }

        /// <summary>
        /// The row field the column shows and sorts by.
        /// </summary>
        public string DataField
        {
            get { return dataField; }
            set
            {
                dataField = value;
                Binding = string.IsNullOrEmpty(value) ? null : new Binding("[" + value + "]");
                SortMemberPath = value;
            }
        }

        public string Caption
        {
            get { return Header as string; }
            set { Header = value; }
        }

        public HorizontalAlignment HeaderAlign { get; set; }

        public bool IsVisible
        {
            get { return Visibility == Visibility.Visible; }
            set { Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        public bool IsEnabled { get; set; }

        /// <summary>
        /// The column is offered when the user lays out the grid.
        /// </summary>
        public bool DesignVisible { get; set; }

        /// <summary>
        /// Neighbouring cells of equal value show as one.
        /// </summary>
        public bool AutoMerge { get; set; }

        public bool AllowSort
        {
            get { return CanUserSort; }
            set { CanUserSort = value; }
        }

        public bool AllowHide { get; set; }

        public bool AllowReorder
        {
            get { return CanUserReorder; }
            set { CanUserReorder = value; }
        }

        /// <summary>
        /// The text shown instead of the field: "{field1} text {field2}".
        /// </summary>
        public string ReplaceText { get; set; }

        public IList<Column> Children
        {
            get { return children; }
        }
    }

    public class TextColumn : Column
    {
    }

    public class CheckBoxColumn : Column
    {
    }

    public class DateColumn : Column
    {
    }

    public class DateTimeColumn : Column
    {
    }

    public class DropDownColumn : Column
    {
    }

    public class NumberColumn : Column
    {
        public NumberType NumberType { get; set; }

        public int DecimalScale { get; set; }

        public NumberRoundMode RoundMode { get; set; }

        public ColumnSummaryKind SummaryKind { get; set; }
    }

    /// <summary>
    /// A number column whose scale and rounding follow a configured number type.
    /// </summary>
    public class XWNumberColumn : NumberColumn
    {
        public string TypeName { get; set; }
    }

    /// <summary>
    /// A column whose cells pick a record of a base-data type through its selector.
    /// </summary>
    public class XWSelectorColumn : Column
    {
        public string TypeName { get; set; }

        public object Params { get; set; }

        public string DisplayField { get; set; }
    }

    /// <summary>
    /// A column showing a base-data record: DisplayFields with DisplayCaptions, expandable into
    /// one column each; a pick returns ReturnFields.
    /// </summary>
    public class XWBaseInfoColumn : Column
    {
        public string TypeName { get; set; }

        public string DisplayFields { get; set; }

        public string DisplayCaptions { get; set; }

        public string ReturnFields { get; set; }

        public bool AllowExpand { get; set; }
    }
}
