using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Input;
using Carpa.Collections;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// An event of one row of a grid: the row's index and its data.
    /// </summary>
    public class DataGridRowEventArgsBase : EventArgs
    {
        public DataGridRowEventArgsBase(int rowIndex, IHashObject rowData)
        {
            RowIndex = rowIndex;
            RowData = rowData;
        }

        public int RowIndex { get; private set; }

        public IHashObject RowData { get; private set; }
    }

    /// <summary>
    /// An event of one cell: its row and its column.
    /// </summary>
    public class DataGridCellEventArgsBase : DataGridRowEventArgsBase
    {
        public DataGridCellEventArgsBase(int rowIndex, IHashObject rowData, Column column)
            : base(rowIndex, rowData)
        {
            Column = column;
        }

        public Column Column { get; private set; }
    }

    /// <summary>
    /// The mouse entered a row; Hint is shown as the row's tip.
    /// </summary>
    public class DataGridRowMouseEnterEventArgs : DataGridRowEventArgsBase
    {
        public DataGridRowMouseEnterEventArgs(int rowIndex, IHashObject rowData, string hint)
            : base(rowIndex, rowData)
        {
            Hint = hint;
        }

        public string Hint { get; set; }
    }

    /// <summary>
    /// A row is drawn; the colours a handler sets ("red", "#RRGGBB") are the row's.
    /// </summary>
    public class DataGridRowRenderingEventArgs : DataGridRowEventArgsBase
    {
        public DataGridRowRenderingEventArgs(int rowIndex, IHashObject rowData)
            : base(rowIndex, rowData)
        {
        }

        public string TextColor { get; set; }

        public string BackColor { get; set; }
    }

    /// <summary>
    /// A cell is drawn; the colours a handler sets are the cell's.
    /// </summary>
    public class DataGridCellRenderingEventArgs : DataGridCellEventArgsBase
    {
        public DataGridCellRenderingEventArgs(int rowIndex, IHashObject rowData, Column column)
            : base(rowIndex, rowData, column)
        {
        }

        public string TextColor { get; set; }

        public string BackColor { get; set; }
    }

    /// <summary>
    /// A cell is about to be edited; Cancel keeps it read-only, and NeedFocusNextColumn (on by
    /// default) lets the focus pass on to the next column when it is.
    /// </summary>
    public class DataGridCellBeginEditEventArgs : DataGridCellEventArgsBase
    {
        public DataGridCellBeginEditEventArgs(int rowIndex, IHashObject rowData, Column column)
            : base(rowIndex, rowData, column)
        {
            NeedFocusNextColumn = true;
        }

        public bool Cancel { get; set; }

        public bool NeedFocusNextColumn { get; set; }
    }

    /// <summary>
    /// A cell was clicked.
    /// </summary>
    public class DataGridCellClickEventArgs : DataGridCellEventArgsBase
    {
        public DataGridCellClickEventArgs(int rowIndex, IHashObject rowData, Column column, bool isLeftClick)
            : base(rowIndex, rowData, column)
        {
            IsLeftClick = isLeftClick;
        }

        public bool IsLeftClick { get; private set; }
    }

    /// <summary>
    /// A row's value is counted into a column's summary unless a handler cancels it.
    /// </summary>
    public class DataGridCellBeginSumEventArgs : DataGridCellEventArgsBase
    {
        public DataGridCellBeginSumEventArgs(int rowIndex, IHashObject rowData, Column column)
            : base(rowIndex, rowData, column)
        {
        }

        public bool Cancel { get; set; }
    }

    /// <summary>
    /// The tip of a cell is about to show: a handler adds its controls to ControlList, sets the
    /// tip's look, or cancels it.
    /// </summary>
    public class DataGridCellHintControlEventArgs : DataGridCellEventArgsBase
    {
        readonly List<System.Windows.UIElement> controlList = new List<System.Windows.UIElement>();

        public DataGridCellHintControlEventArgs(int rowIndex, IHashObject rowData, Column column)
            : base(rowIndex, rowData, column)
        {
        }

        public bool Cancel { get; set; }

        public IList<System.Windows.UIElement> ControlList
        {
            get { return controlList; }
        }

        public System.Windows.Media.Brush Background { get; set; }

        public System.Windows.Media.Brush BorderBrush { get; set; }

        /// <summary>
        /// Seconds the mouse rests on the cell before the tip shows.
        /// </summary>
        public double WaitingTime { get; set; }
    }

    /// <summary>
    /// A cell's value changed; a handler may change Value or Cancel the change (OldValue is kept).
    /// </summary>
    public class ColumnChangeEventArgs : DataGridCellEventArgsBase
    {
        public ColumnChangeEventArgs(int rowIndex, IHashObject rowData, Column column, object oldValue, object value)
            : base(rowIndex, rowData, column)
        {
            OldValue = oldValue;
            Value = value;
        }

        /// <summary>The same change, with the row's data before its index (as the bill pages pass them).</summary>
        public ColumnChangeEventArgs(IHashObject rowData, int rowIndex, Column column, object oldValue, object value)
            : this(rowIndex, rowData, column, oldValue, value)
        {
        }

        public object OldValue { get; private set; }

        public object Value { get; set; }

        public bool Cancel { get; set; }
    }

    /// <summary>
    /// The text a cell shows for Value; a handler may replace it.
    /// </summary>
    public class ColumnGetDisplayTextEventArgs : DataGridCellEventArgsBase
    {
        public ColumnGetDisplayTextEventArgs(int rowIndex, IHashObject rowData, Column column, object value, string text)
            : base(rowIndex, rowData, column)
        {
            Value = value;
            Text = text;
        }

        public object Value { get; private set; }

        public string Text { get; set; }
    }

    /// <summary>
    /// A cell's editor is about to open; IsReadOnly set by a handler keeps the cell from editing.
    /// </summary>
    public class ColumnInitEditEventArgs : DataGridCellEventArgsBase
    {
        public ColumnInitEditEventArgs(int rowIndex, IHashObject rowData, Column column, bool isReadOnly)
            : base(rowIndex, rowData, column)
        {
            IsReadOnly = isReadOnly;
        }

        public bool IsReadOnly { get; set; }
    }

    /// <summary>
    /// A character typed into a cell; Value is the cell's text before it.
    /// </summary>
    public class ColumnKeyPressEventArgs : DataGridCellEventArgsBase
    {
        public ColumnKeyPressEventArgs(int rowIndex, IHashObject rowData, Column column, char ch, object value)
            : base(rowIndex, rowData, column)
        {
            Char = ch;
            Value = value;
        }

        public char Char { get; private set; }

        public object Value { get; private set; }

        public bool Handled { get; set; }
    }

    /// <summary>
    /// The delete button of a row was clicked; Cancel keeps the row.
    /// </summary>
    public class RowDeleteColumnClickEventArgs : DataGridCellEventArgsBase
    {
        public RowDeleteColumnClickEventArgs(int rowIndex, IHashObject rowData, Column column)
            : base(rowIndex, rowData, column)
        {
        }

        public bool Cancel { get; set; }
    }

    /// <summary>
    /// A tree row was expanded (NewValue true) or collapsed by its Column's toggle.
    /// </summary>
    public class DataGridRowToggleExpandedEventArgs : DataGridCellEventArgsBase
    {
        public DataGridRowToggleExpandedEventArgs(int rowIndex, IHashObject rowData, Column column, bool newValue)
            : base(rowIndex, rowData, column)
        {
            NewValue = newValue;
        }

        public bool NewValue { get; private set; }
    }

    /// <summary>
    /// A row is about to be deleted; Cancel keeps it.
    /// </summary>
    public class DataGridRowDeletingEventArgs : DataGridRowEventArgsBase
    {
        public DataGridRowDeletingEventArgs(int rowIndex, IHashObject rowData)
            : base(rowIndex, rowData)
        {
        }

        public bool Cancel { get; set; }
    }

    /// <summary>
    /// The number shown in a row's header; a handler may replace it.
    /// </summary>
    public class DataGridGetRowNoEventArgs : DataGridRowEventArgsBase
    {
        public DataGridGetRowNoEventArgs(int rowIndex, IHashObject rowData, string rowNo)
            : base(rowIndex, rowData)
        {
            RowNo = rowNo;
        }

        public string RowNo { get; set; }
    }

    /// <summary>
    /// A key pressed in a row; Handled stops the grid's own handling of it.
    /// </summary>
    public class DataGridRowKeyDownEventArgs : DataGridRowEventArgsBase
    {
        public DataGridRowKeyDownEventArgs(int rowIndex, IHashObject rowData, Key key)
            : base(rowIndex, rowData)
        {
            Key = key;
        }

        public Key Key { get; private set; }

        public bool Handled { get; set; }
    }

    /// <summary>
    /// A new row was added to the grid.
    /// </summary>
    public class DataGridNewRecordEventArgs : DataGridRowEventArgsBase
    {
        public DataGridNewRecordEventArgs(int rowIndex, IHashObject rowData)
            : base(rowIndex, rowData)
        {
        }
    }

    /// <summary>
    /// The content of the grid's top left corner; a handler may set it.
    /// </summary>
    public class DataGridLeftCornerHeaderRenderingEventArgs : EventArgs
    {
        public object Content { get; set; }
    }

    /// <summary>
    /// The summaries of DataFields computed from the rows in Data; a handler may change
    /// SummaryValues before the footer shows them.
    /// </summary>
    public class DataGridSummaryEventArgs : EventArgs
    {
        public DataGridSummaryEventArgs(IList data, IList<string> dataFields, IDictionary<string, object> summaryValues)
        {
            Data = data;
            DataFields = dataFields;
            SummaryValues = summaryValues;
        }

        public IList Data { get; private set; }

        public IList<string> DataFields { get; private set; }

        public IDictionary<string, object> SummaryValues { get; private set; }
    }

    /// <summary>
    /// A row may be dragged to a grid when a handler clears Cancel (set at first).
    /// </summary>
    public class DataGridRowBeginDragEventArgs : DataGridRowEventArgsBase
    {
        public DataGridRowBeginDragEventArgs(int rowIndex, IHashObject rowData)
            : base(rowIndex, rowData)
        {
            Cancel = true;
        }

        public bool Cancel { get; set; }
    }

    /// <summary>
    /// A dragged row was dropped on a row of a grid (the same one or another).
    /// </summary>
    public class DataGridRowDropInDataGridEventArgs : EventArgs
    {
        public DataGridRowDropInDataGridEventArgs(DataGrid sourceDataGrid, int sourceRowIndex, IHashObject sourceRowData, DataGrid targetDataGrid, int targetRowIndex, IHashObject targetRowData)
        {
            SourceDataGrid = sourceDataGrid;
            SourceRowIndex = sourceRowIndex;
            SourceRowData = sourceRowData;
            TargetDataGrid = targetDataGrid;
            TargetRowIndex = targetRowIndex;
            TargetRowData = targetRowData;
        }

        public DataGrid SourceDataGrid { get; private set; }

        public int SourceRowIndex { get; private set; }

        public IHashObject SourceRowData { get; private set; }

        public DataGrid TargetDataGrid { get; private set; }

        public int TargetRowIndex { get; private set; }

        /// <summary>
        /// The row dropped on; null below the last row.
        /// </summary>
        public IHashObject TargetRowData { get; private set; }
    }
}
