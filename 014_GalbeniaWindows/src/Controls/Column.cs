using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Carpa.Collections;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// Kinds of number that number editors and columns hold. The pages name a whole number or a
    /// number with decimals under many names (a money column, a quantity, a rate, ...): each is
    /// one of the two kinds, and the column's TypeName or DecimalScale gives its decimals.
    /// </summary>
    public enum NumberType
    {
        Integer,
        Decimal,
        Int = Integer, Int32 = Integer, IntegerNumber = Integer, PositiveInt = Integer,
        NonNegativeIntegerOnly = Integer, Count = Integer,
        Currency = Decimal, Money = Decimal, Amount = Decimal, Quantity = Decimal, Qty = Decimal,
        QuantityWithNegative = Decimal, Price = Decimal, Float = Decimal, PositiveFloat = Decimal,
        Double = Decimal, Number = Decimal, DecimalNumber = Decimal, LiLv = Decimal,
        ExchangeRate = Decimal, Common = Decimal, Group = Decimal, 直接显示 = Decimal,
        Decimal0 = Integer,
        /// <summary>A date held as its year-month-day number (yyyyMMdd).</summary>
        YearMonthDay = Integer,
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
    /// What a column's summary row shows; Total, SUM, Amount, Number and SumInColumn are the
    /// pages' names for Sum.
    /// </summary>
    public enum ColumnSummaryKind
    {
        None,
        Sum,
        Avg,
        Total = Sum, SUM = Sum, Amount = Sum, Number = Sum, SumInColumn = Sum,
    }

    /// <summary>
    /// The order a column's rows are sorted by.
    /// </summary>
    public enum ColumnSortOrder
    {
        None,
        Ascending,
        Descending,
        // The names the report grids use for the same orders.
        Unsorted = None,
        ASC = Ascending,
        DESC = Descending,
    }

    /// <summary>
    /// A column of the framework's grid, shown or hidden by IsVisible.
    /// </summary>
    public abstract class DataGridColumn : DataGridTextColumn
    {
        public bool IsVisible
        {
            get { return Visibility == Visibility.Visible; }
            set { Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// The focus stops at the column when it moves on with Enter.
        /// </summary>
        public bool IsTabStop { get; set; }

        /// <summary>
        /// The column is offered when the user lays out the grid.
        /// </summary>
        public bool DesignVisible { get; set; }

        /// <summary>
        /// The visibility the user's saved layout gave the column; null when it has none.
        /// </summary>
        public bool? ConfigVisible { get; set; }

        /// <summary>
        /// The user may hide the column.
        /// </summary>
        public bool AllowHide { get; set; }
    }

    /// <summary>
    /// A grid column bound to one field of the rows (each row a HashObject); a column with
    /// Children is a band whose header spans them. A cell shows the field's value as the column
    /// formats it, ReplaceText in its place, or what GetDisplayText handlers make of it; an edit
    /// of the cell raises Change.
    /// </summary>
    public class Column : DataGridColumn
    {
        readonly ColumnChildren children;
        string dataField;

        public Column()
        {
            children = new ColumnChildren(this);
            IsEnabled = true;
            DesignVisible = true;
            AllowHide = true;
            AllowSummary = true;
            IsTabStop = true;
            HeaderAlign = Galbenia.Windows.Common.ClientSettings.GridColumnDefaultHeaderAlign;
            if (Galbenia.Windows.Common.ClientSettings.GridColumnDefaultWidth > 0) Width = Galbenia.Windows.Common.ClientSettings.GridColumnDefaultWidth;
            Binding = new Binding { Mode = BindingMode.OneWay, Converter = new CellTextConverter(this) };
        }

        public string ColumnName { get; set; }

        /// <summary>
        /// The base-data or number type the column's values are of.
        /// </summary>
        public string TypeName { get; set; }

        /// <summary>
        /// The field whose caption the column shows (flnull for none), and its category.
        /// </summary>
        public FieldsList FieldsList { get; set; }

        public BasicType BasicType { get; set; }

        /// <summary>
        /// The column's name (its ColumnName).
        /// </summary>
        public string Name
        {
            get { return ColumnName; }
            set { ColumnName = value; }
        }

        /// <summary>
        /// The row field the column shows and sorts by.
        /// </summary>
        public string DataField
        {
            get { return dataField; }
            set
            {
                dataField = value;
                SortMemberPath = value;
            }
        }

        public string FieldName
        {
            get { return DataField; }
        }

        public string Caption
        {
            get { return Header as string; }
            set { Header = value; }
        }

        /// <summary>
        /// The caption the column was designed with, kept when the user renames it.
        /// </summary>
        public string DesignCaption { get; set; }

        /// <summary>
        /// Another name of the column's field in reports.
        /// </summary>
        public string Alias { get; set; }

        /// <summary>
        /// The tip of the column's header.
        /// </summary>
        public string HeaderHint
        {
            get { return headerHint; }
            set
            {
                headerHint = value;
                Style style = new Style(typeof(System.Windows.Controls.Primitives.DataGridColumnHeader));
                style.Setters.Add(new Setter(FrameworkElement.ToolTipProperty, value));
                HeaderStyle = style;
            }
        }

        string headerHint;

        public HorizontalAlignment HeaderAlign { get; set; }

        /// <summary>
        /// How the cells' text is aligned.
        /// </summary>
        public HorizontalAlignment TextAlign { get; set; }

        public bool IsEnabled { get; set; }

        /// <summary>
        /// The focus lands on this column, rather than on the first editable one, when it moves
        /// down to the next row.
        /// </summary>
        public bool IsNeedFocus { get; set; }

        /// <summary>
        /// The column shows in the grid's printed report.
        /// </summary>
        public bool ReportVisible { get; set; }

        /// <summary>
        /// Neighbouring cells of equal value show as one.
        /// </summary>
        public bool AutoMerge { get; set; }

        public bool AllowSort
        {
            get { return CanUserSort; }
            set { CanUserSort = value; }
        }

        public bool AllowReorder
        {
            get { return CanUserReorder; }
            set { CanUserReorder = value; }
        }

        public bool AllowFilter { get; set; }

        /// <summary>
        /// The user may add columns after this one.
        /// </summary>
        public bool AllowAddColumn { get; set; }

        /// <summary>
        /// The column's initial layout (visibility, width) is kept when the user resets the grid.
        /// </summary>
        public bool SaveInitConfig { get; set; }

        public bool SaveInitVisible { get; set; }

        /// <summary>
        /// A column of the user's own fields.
        /// </summary>
        public bool IsDiyCol { get; set; }

        /// <summary>
        /// The module or edition the column belongs to.
        /// </summary>
        public string ModuleTag { get; set; }

        /// <summary>
        /// The text shown instead of the field: "{field1} text {field2}".
        /// </summary>
        public string ReplaceText { get; set; }

        public IList<Column> Children
        {
            get { return children; }
        }

        /// <summary>
        /// The band the column is a child of.
        /// </summary>
        public Column Parent { get; set; }

        /// <summary>
        /// The grid that holds the column.
        /// </summary>
        public DataGrid OwningGrid { get; internal set; }

        /// <summary>
        /// The action of the form of the column's grid.
        /// </summary>
        public PageAction Action
        {
            get { return OwningGrid == null ? null : OwningGrid.Action; }
        }

        public ColumnSortOrder SortOrder
        {
            get
            {
                if (SortDirection == null) return ColumnSortOrder.None;
                return SortDirection == ListSortDirection.Ascending ? ColumnSortOrder.Ascending : ColumnSortOrder.Descending;
            }
            set
            {
                if (value == ColumnSortOrder.None) SortDirection = null;
                else SortDirection = value == ColumnSortOrder.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending;
            }
        }

        /// <summary>
        /// Whether the grid's cell of this column is being edited.
        /// </summary>
        public bool IsEditing
        {
            get
            {
                DataGrid grid = OwningGrid;
                return grid != null && grid.View.CurrentColumn == this && grid.SelectedRowIndex >= 0 && DataGrid.FindAncestor<DataGridCell>(System.Windows.Input.Keyboard.FocusedElement as DependencyObject) != null;
            }
        }

        #region Summary

        public ColumnSummaryKind SummaryKind { get; set; }

        /// <summary>
        /// The column takes part in the grid's summaries.
        /// </summary>
        public bool AllowSummary { get; set; }

        /// <summary>
        /// The column's summary: the footer shows it.
        /// </summary>
        public decimal? SummaryValue { get; set; }

        /// <summary>
        /// The footer's text in place of the summary value.
        /// </summary>
        public string SummaryText { get; set; }

        public string Footer
        {
            get { return SummaryText; }
            set { SummaryText = value; }
        }

        /// <summary>
        /// The footer shows this text instead of the summary (such as "***" for a hidden total).
        /// </summary>
        public string FooterReplaceText { get; set; }

        /// <summary>
        /// The colour of the footer's text ("red", "#RRGGBB").
        /// </summary>
        public string FooterTextColor { get; set; }

        /// <summary>
        /// Sets ReplaceText (an empty text shows the values again) and, with refresh, draws the
        /// grid's rows again.
        /// </summary>
        public void SetReplaceText(string text, bool refresh)
        {
            ReplaceText = string.IsNullOrEmpty(text) ? null : text;
            if (refresh && OwningGrid != null) OwningGrid.RefreshView();
        }

        #endregion

        #region Events

        /// <summary>
        /// A cell of the column was changed by the user.
        /// </summary>
        public event EventHandler<ColumnChangeEventArgs> Change;

        public event EventHandler<ColumnGetDisplayTextEventArgs> GetDisplayText;

        public event EventHandler DoubleClick;

        public event EventHandler LostFocus;

        /// <summary>
        /// A cell's editor is about to open.
        /// </summary>
        public event EventHandler<ColumnInitEditEventArgs> InitEdit;

        public event EventHandler<ColumnKeyPressEventArgs> KeyPress;

        /// <summary>
        /// The column's header was clicked.
        /// </summary>
        public event EventHandler HeaderClick;

        internal void RaiseHeaderClick()
        {
            EventHandler handler = HeaderClick;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        internal void RaiseChange(ColumnChangeEventArgs e)
        {
            OnChange(e);
        }

        protected virtual void OnChange(ColumnChangeEventArgs e)
        {
            EventHandler<ColumnChangeEventArgs> handler = Change;
            if (handler != null) handler(this, e);
        }

        internal virtual void RaiseDoubleClick()
        {
            EventHandler handler = DoubleClick;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Asks the InitEdit handlers; true when they keep the cell read-only.
        /// </summary>
        internal bool RaiseInitEdit(int rowIndex, IHashObject row)
        {
            EventHandler<ColumnInitEditEventArgs> handler = InitEdit;
            if (handler == null) return false;
            ColumnInitEditEventArgs e = new ColumnInitEditEventArgs(rowIndex, row, this, IsReadOnly);
            handler(this, e);
            return e.IsReadOnly;
        }

        /// <summary>
        /// A column of the same kind and settings for one field of an expansion of this column.
        /// </summary>
        internal Column CreateExpanded(string dataField, string caption)
        {
            Column column = (Column)Activator.CreateInstance(GetType());
            column.CopySettingsFrom(this);
            column.ColumnName = ColumnName + "$" + dataField;
            column.DataField = dataField;
            column.Caption = caption;
            return column;
        }

        protected virtual void CopySettingsFrom(Column template)
        {
            Width = template.Width;
            IsReadOnly = template.IsReadOnly;
            IsEnabled = template.IsEnabled;
            TextAlign = template.TextAlign;
            AllowSort = template.AllowSort;
            SummaryKind = template.SummaryKind;
            ReplaceText = template.ReplaceText;
            TypeName = template.TypeName;
            Change = template.Change;
            GetDisplayText = template.GetDisplayText;
        }

        /// <summary>
        /// The field a cell shows.
        /// </summary>
        internal virtual string TextField
        {
            get { return DataField; }
        }

        /// <summary>
        /// The value of a cell's editor at the end of an edit; false when the editor has none to
        /// give (a pick gives it instead).
        /// </summary>
        internal virtual bool TryGetEditedValue(FrameworkElement editor, out object value)
        {
            System.Windows.Controls.TextBox box = editor as System.Windows.Controls.TextBox;
            value = box == null ? null : ParseValue(box.Text);
            return box != null;
        }

        /// <summary>
        /// A cell of the column was clicked with the left button.
        /// </summary>
        internal virtual void OnCellClick(int rowIndex, IHashObject row)
        {
        }

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            FrameworkElement element = base.GenerateEditingElement(cell, dataItem);
            System.Windows.Controls.TextBox box = element as System.Windows.Controls.TextBox;
            if (box != null)
            {
                IHashObject row = dataItem as IHashObject;
                box.Text = row == null ? null : FormatEditValue(row.GetValue(DataField));
                box.PreviewTextInput += OnEditorTextInput;
                box.LostFocus += delegate
                {
                    EventHandler handler = LostFocus;
                    if (handler != null) handler(this, EventArgs.Empty);
                };
            }
            return element;
        }

        void OnEditorTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            EventHandler<ColumnKeyPressEventArgs> handler = KeyPress;
            DataGrid grid = OwningGrid;
            if (handler == null || grid == null || string.IsNullOrEmpty(e.Text)) return;
            ColumnKeyPressEventArgs args = new ColumnKeyPressEventArgs(grid.SelectedRowIndex, grid.SelectedRowData, this, e.Text[0], ((System.Windows.Controls.TextBox)sender).Text);
            handler(this, args);
            if (args.Handled) e.Handled = true;
        }

        /// <summary>
        /// Moves the focus to the column's cell in the row that holds the focus.
        /// </summary>
        public void Focus()
        {
            if (OwningGrid != null) OwningGrid.FocusCell(Math.Max(0, OwningGrid.SelectedRowIndex), this);
        }

        #endregion

        #region Text

        /// <summary>
        /// The text of a row's cell: the formatted value or ReplaceText, then what the
        /// GetDisplayText handlers make of it.
        /// </summary>
        internal string GetCellText(IHashObject row)
        {
            if (row == null) return null;
            object value = string.IsNullOrEmpty(TextField) ? null : row.GetValue(TextField);
            string text = ReplaceText != null ? GridRows.ReplaceFields(ReplaceText, row) : FormatValue(value);
            DataGrid.RowState state = OwningGrid == null ? null : OwningGrid.FindState(row);
            if (state != null && state.ExpandColumn == this)
            {
                text = new string(' ', Math.Max(0, state.Level) * 2) + (state.Expanded == null ? "  " : state.Expanded.Value ? "- " : "+ ") + text;
            }
            EventHandler<ColumnGetDisplayTextEventArgs> handler = GetDisplayText;
            if (handler == null) return text;
            ColumnGetDisplayTextEventArgs e = new ColumnGetDisplayTextEventArgs(OwningGrid == null ? -1 : OwningGrid.DataSource.IndexOf(row), row, this, value, text);
            handler(this, e);
            return e.Text;
        }


        /// <summary>
        /// The text a cell shows for a value.
        /// </summary>
        protected virtual string FormatValue(object value)
        {
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// The text an editor of the cell starts with.
        /// </summary>
        protected virtual string FormatEditValue(object value)
        {
            return FormatValue(value);
        }

        /// <summary>
        /// The value of what was typed into a cell.
        /// </summary>
        protected internal virtual object ParseValue(string text)
        {
            return text;
        }

        sealed class CellTextConverter : IValueConverter
        {
            readonly Column column;

            public CellTextConverter(Column column)
            {
                this.column = column;
            }

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return column.GetCellText(value as IHashObject);
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return System.Windows.Data.Binding.DoNothing;
            }
        }

        sealed class ColumnChildren : Collection<Column>
        {
            readonly Column owner;

            public ColumnChildren(Column owner)
            {
                this.owner = owner;
            }

            protected override void InsertItem(int index, Column item)
            {
                base.InsertItem(index, item);
                item.Parent = owner;
            }

            protected override void SetItem(int index, Column item)
            {
                this[index].Parent = null;
                base.SetItem(index, item);
                item.Parent = owner;
            }

            protected override void RemoveItem(int index)
            {
                this[index].Parent = null;
                base.RemoveItem(index);
            }

            protected override void ClearItems()
            {
                foreach (Column column in this) column.Parent = null;
                base.ClearItems();
            }
        }

        #endregion
    }
}
