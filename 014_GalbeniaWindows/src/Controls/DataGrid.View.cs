using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using Carpa.Collections;
using Galbenia.Windows.Common;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// The grid's view: rows and cells drawn through the rendering events, editing through
    /// CellBeginEdit and the columns' Change, the keys, clicks and the mouse.
    /// </summary>
    public partial class DataGrid
    {
        bool syncingSelection;
        bool rowKeyPassed;

        public event EventHandler SelectionChanged;

        /// <summary>
        /// Raised before the focus moves to another row, while SelectedRowIndex is the old row.
        /// </summary>
        public event EventHandler SelectionBeforeChanged;

        public event EventHandler RowDoubleClick;

        /// <summary>
        /// Enter was pressed in a row; Cancel keeps the focus in the cell.
        /// </summary>
        public event EventHandler<CancelEventArgs> RowEnterPress;

        public event EventHandler<DataGridRowMouseEnterEventArgs> RowMouseEnter;

        public event EventHandler<DataGridRowRenderingEventArgs> RowRendering;

        public event EventHandler<DataGridCellRenderingEventArgs> CellRendering;

        public event EventHandler<DataGridCellBeginEditEventArgs> CellBeginEdit;

        public event EventHandler<DataGridCellClickEventArgs> CellClick;

        public event EventHandler<DataGridCellBeginSumEventArgs> CellBeginSum;

        public event EventHandler<DataGridRowKeyDownEventArgs> RowKeyDown;

        public event EventHandler<DataGridGetRowNoEventArgs> GetRowNo;

        public event EventHandler<DataGridLeftCornerHeaderRenderingEventArgs> LeftCornerHeaderRendering;

        public event EventHandler<DataGridRowBeginDragEventArgs> DataGridRowBeginDrag;

        public event EventHandler<DataGridRowDropInDataGridEventArgs> DataGridRowDropInDataGrid;

        void HookView()
        {
            view.LoadingRow += delegate(object sender, DataGridRowEventArgs e) { PrepareRow(e.Row); };
            view.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(OnHeaderClick));
            view.BeginningEdit += delegate(object sender, DataGridBeginningEditEventArgs e) { OnBeginningEdit(e); };
            view.CellEditEnding += delegate(object sender, DataGridCellEditEndingEventArgs e) { OnCellEditEnding(e); };
            view.Sorting += delegate(object sender, DataGridSortingEventArgs e) { OnSorting(e); };
            view.SelectionChanged += delegate(object sender, SelectionChangedEventArgs e)
            {
                if (e.OriginalSource == view) ViewSelectionChanged();
            };
            view.Loaded += delegate { RenderLeftCornerHeader(); };
            view.AllowDrop = true;
            view.Drop += OnRowDrop;
        }

        /// <summary>
        /// A column header was clicked: the selecting and row-deleting columns act on it.
        /// </summary>
        void OnHeaderClick(object sender, RoutedEventArgs e)
        {
            DataGridColumnHeader header = e.OriginalSource as DataGridColumnHeader;
            if (header == null) return;
            Column clicked = header.Column as Column;
            if (clicked != null) clicked.RaiseHeaderClick();
            MultiSelectColumn multiSelect = header.Column as MultiSelectColumn;
            if (multiSelect != null) multiSelect.ToggleSelectAll();
            LimitColumn limit = header.Column as LimitColumn;
            if (limit != null) limit.ToggleSelectAll();
            RowDeleteColumn rowDelete = header.Column as RowDeleteColumn;
            if (rowDelete != null) rowDelete.OnHeaderClick();
        }

        /// <summary>
        /// Where the mouse is over the grid: the row and column indexes under it (-1 outside).
        /// </summary>
        public DataGridMousePosition CurrentMousePosition
        {
            get
            {
                DataGridCell cell = FindAncestor<DataGridCell>(Mouse.DirectlyOver as DependencyObject);
                DataGridRow row = FindAncestor<DataGridRow>(cell);
                return new DataGridMousePosition(row == null ? -1 : row.GetIndex(), cell == null ? -1 : columns.IndexOf(cell.Column as Column));
            }
        }

        /// <summary>
        /// The mouse's position over the grid.
        /// </summary>
        public Point MousePoint
        {
            get { return Mouse.GetPosition(this); }
        }

        #region Rows drawn

        void PrepareRow(DataGridRow container)
        {
            int index = container.GetIndex();
            IHashObject row = GetRowData(index);
            if (row == null) return;
            RowState state = FindState(row);
            DataGridGetRowNoEventArgs no = new DataGridGetRowNoEventArgs(index, row, (index + 1).ToString());
            EventHandler<DataGridGetRowNoEventArgs> getRowNo = GetRowNo;
            if (getRowNo != null) getRowNo(this, no);
            container.Header = no.RowNo;
            ShowHeaders();
            DataGridRowRenderingEventArgs e = new DataGridRowRenderingEventArgs(index, row);
            EventHandler<DataGridRowRenderingEventArgs> rendering = RowRendering;
            if (rendering != null) rendering(this, e);
            container.Foreground = string.IsNullOrEmpty(e.TextColor) ? null : ColorUtils.CreateSolidColorBrush(e.TextColor);
            container.Background = string.IsNullOrEmpty(e.BackColor) ? null : ColorUtils.CreateSolidColorBrush(e.BackColor);
            if (GetRowSelected(index)) container.Background = SystemColors.InactiveSelectionHighlightBrush;
            container.ToolTip = state == null || string.IsNullOrEmpty(state.Hint) ? null : state.Hint;
            container.MouseEnter -= OnRowMouseEnter;
            container.MouseEnter += OnRowMouseEnter;
            container.Loaded -= OnRowLoaded;
            container.Loaded += OnRowLoaded;
            container.PreviewMouseMove -= OnRowMouseMove;
            container.PreviewMouseMove += OnRowMouseMove;
            if (container.IsLoaded) PrepareCells(container);
        }

        /// <summary>
        /// The row headers hold the rows' numbers when they are asked for and ShowRowNo allows them;
        /// the column headers show unless ShowHeader is off.
        /// </summary>
        void ShowHeaders()
        {
            DataGridHeadersVisibility headers = DataGridHeadersVisibility.None;
            if (ShowRowNo && (NeedRowIndex || GetRowNo != null)) headers |= DataGridHeadersVisibility.Row;
            if (ShowHeader) headers |= DataGridHeadersVisibility.Column;
            view.HeadersVisibility = headers;
        }

        void OnRowLoaded(object sender, RoutedEventArgs e)
        {
            PrepareCells((DataGridRow)sender);
        }

        void PrepareCells(DataGridRow container)
        {
            int index = container.GetIndex();
            IHashObject row = GetRowData(index);
            if (row == null) return;
            RowState state = FindState(row);
            foreach (Column column in columns)
            {
                FrameworkElement content = column.GetCellContent(container);
                DataGridCell cell = content == null ? null : content.Parent as DataGridCell;
                if (cell == null) continue;
                DataGridCellRenderingEventArgs e = new DataGridCellRenderingEventArgs(index, row, column);
                string back;
                if (state != null && state.BackColors.TryGetValue(column, out back)) e.BackColor = back;
                EventHandler<DataGridCellRenderingEventArgs> handler = CellRendering;
                if (handler != null) handler(this, e);
                cell.Foreground = string.IsNullOrEmpty(e.TextColor) ? null : ColorUtils.CreateSolidColorBrush(e.TextColor);
                cell.Background = string.IsNullOrEmpty(e.BackColor) ? null : ColorUtils.CreateSolidColorBrush(e.BackColor);
                cell.IsEnabled = state == null || !state.Disabled;
                cell.MouseEnter -= OnCellMouseEnter;
                cell.MouseEnter += OnCellMouseEnter;
                System.Windows.Controls.TextBlock text = content as System.Windows.Controls.TextBlock;
                if (text != null) text.TextAlignment = ToTextAlignment(column.TextAlign);
            }
        }

        static TextAlignment ToTextAlignment(HorizontalAlignment align)
        {
            switch (align)
            {
                case HorizontalAlignment.Right: return TextAlignment.Right;
                case HorizontalAlignment.Center: return TextAlignment.Center;
                default: return TextAlignment.Left;
            }
        }

        void OnRowMouseEnter(object sender, MouseEventArgs e)
        {
            DataGridRow container = (DataGridRow)sender;
            int index = container.GetIndex();
            IHashObject row = GetRowData(index);
            if (row == null) return;
            RowState state = FindState(row);
            DataGridRowMouseEnterEventArgs args = new DataGridRowMouseEnterEventArgs(index, row, state == null ? null : state.Hint);
            EventHandler<DataGridRowMouseEnterEventArgs> handler = RowMouseEnter;
            if (handler != null) handler(this, args);
            container.ToolTip = string.IsNullOrEmpty(args.Hint) ? null : args.Hint;
        }

        /// <summary>
        /// A row dragged with the left button: DataGridRowBeginDrag may let it go to a grid.
        /// </summary>
        void OnRowMouseMove(object sender, MouseEventArgs e)
        {
            EventHandler<DataGridRowBeginDragEventArgs> handler = DataGridRowBeginDrag;
            if (e.LeftButton != MouseButtonState.Pressed || handler == null || Keyboard.FocusedElement is System.Windows.Controls.TextBox) return;
            DataGridRow container = (DataGridRow)sender;
            int index = container.GetIndex();
            IHashObject row = GetRowData(index);
            if (row == null || IsEmpty(row)) return;
            DataGridRowBeginDragEventArgs args = new DataGridRowBeginDragEventArgs(index, row);
            handler(this, args);
            if (args.Cancel) return;
            DragDrop.DoDragDrop(container, new DataObject(typeof(DraggedRow), new DraggedRow(this, index, row)), DragDropEffects.Move);
        }

        /// <summary>
        /// A dragged row was dropped on the grid: DataGridRowDropInDataGrid is raised here.
        /// </summary>
        void OnRowDrop(object sender, DragEventArgs e)
        {
            DraggedRow dragged = e.Data.GetData(typeof(DraggedRow)) as DraggedRow;
            if (dragged == null) return;
            e.Handled = true;
            DataGridRow target = FindAncestor<DataGridRow>(e.OriginalSource as DependencyObject);
            int index = target == null ? rows.Count : target.GetIndex();
            EventHandler<DataGridRowDropInDataGridEventArgs> handler = DataGridRowDropInDataGrid;
            if (handler != null) handler(this, new DataGridRowDropInDataGridEventArgs(dragged.Grid, dragged.RowIndex, dragged.Row, this, index, GetRowData(index)));
        }

        sealed class DraggedRow
        {
            public DraggedRow(DataGrid grid, int rowIndex, IHashObject row)
            {
                Grid = grid;
                RowIndex = rowIndex;
                Row = row;
            }

            public readonly DataGrid Grid;
            public readonly int RowIndex;
            public readonly IHashObject Row;
        }

        /// <summary>
        /// Draws one row again (after its data or state changed).
        /// </summary>
        internal void RefreshRow(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= rows.Count) return;
            KeepSelection(delegate { rows[rowIndex] = rows[rowIndex]; });
        }

        /// <summary>
        /// Changes the rows without the view's own selection changes counting as the user's: the
        /// row that holds the focus stays selectedRowIndex.
        /// </summary>
        void KeepSelection(Action change)
        {
            EndEdit();
            syncingSelection = true;
            try
            {
                change();
                view.SelectedIndex = selectedRowIndex >= 0 && selectedRowIndex < rows.Count ? selectedRowIndex : -1;
            }
            finally
            {
                syncingSelection = false;
            }
        }

        /// <summary>
        /// Draws every row again.
        /// </summary>
        internal void RefreshView()
        {
            KeepSelection(view.Items.Refresh);
        }

        void RenderLeftCornerHeader()
        {
            DataGridLeftCornerHeaderRenderingEventArgs e = new DataGridLeftCornerHeaderRenderingEventArgs();
            EventHandler<DataGridLeftCornerHeaderRenderingEventArgs> handler = LeftCornerHeaderRendering;
            if (handler == null) return;
            handler(this, e);
            if (e.Content == null) return;
            System.Windows.Controls.Button corner = FindDescendant<System.Windows.Controls.Button>(view, delegate(System.Windows.Controls.Button b) { return b.Command == System.Windows.Controls.DataGrid.SelectAllCommand; });
            if (corner != null) corner.Content = e.Content;
        }

        #endregion

        #region Selection and focus

        void SelectIndex(int rowIndex)
        {
            if (rowIndex == view.SelectedIndex && rowIndex == selectedRowIndex) return;
            view.SelectedIndex = rowIndex;
            if (view.SelectedIndex != selectedRowIndex) MoveSelection(view.SelectedIndex);
        }

        void ViewSelectionChanged()
        {
            if (syncingSelection || view.SelectedIndex == selectedRowIndex) return;
            MoveSelection(view.SelectedIndex);
        }

        void MoveSelection(int newIndex)
        {
            EventHandler before = SelectionBeforeChanged;
            if (before != null) before(this, EventArgs.Empty);
            OldSelectedRowIndex = selectedRowIndex;
            selectedRowIndex = newIndex;
            EventHandler handler = SelectionChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        internal Column FirstVisibleColumn(bool editable)
        {
            foreach (Column column in columns)
            {
                if (column.IsVisible && (!editable || !column.IsReadOnly)) return column;
            }
            return null;
        }

        /// <summary>
        /// Moves the focus to a cell and starts editing it when it is editable.
        /// </summary>
        internal void FocusCell(int rowIndex, Column column)
        {
            if (rowIndex < 0 || rowIndex >= rows.Count || column == null) return;
            SelectIndex(rowIndex);
            view.ScrollIntoView(rows[rowIndex], column);
            view.Focus();
            view.CurrentCell = new DataGridCellInfo(rows[rowIndex], column);
            if (!IsReadOnly && !column.IsReadOnly) view.BeginEdit();
        }

        /// <summary>
        /// Moves the focus to a column of the row that holds the focus.
        /// </summary>
        public void FocusSelectedRowColumn(string columnNameOrDataField)
        {
            FocusCell(Math.Max(0, SelectedRowIndex), FindColumn(columnNameOrDataField));
        }

        /// <summary>
        /// Moves the focus to a column of the next row, adding a blank row at the end.
        /// </summary>
        public void FocusNextRowColumn(string columnNameOrDataField)
        {
            FocusCell(NextRowIndex(), FindColumn(columnNameOrDataField));
        }

        public void FocusNextRowFirstColumn()
        {
            FocusCell(NextRowIndex(), FirstVisibleColumn(false));
        }

        public void FocusNextRowFirstEditColumn()
        {
            Column needFocus = null;
            foreach (Column column in columns)
            {
                if (column.IsNeedFocus && column.IsVisible)
                {
                    needFocus = column;
                    break;
                }
            }
            FocusCell(NextRowIndex(), needFocus ?? FirstVisibleColumn(true));
        }

        int NextRowIndex()
        {
            int index = SelectedRowIndex + 1;
            if (index >= rows.Count && !IsReadOnly && !IsModifyOnly && (MaxRowCount <= 0 || RecordCount < MaxRowCount)) rows.Add(new HashObject());
            return Math.Min(index, rows.Count - 1);
        }

        /// <summary>
        /// Moves the focus to the next editable cell.
        /// </summary>
        public void FocusNextCell()
        {
            FocusNextColumn();
        }

        /// <summary>
        /// Moves the focus to the next editable column of the row, or to the next row.
        /// </summary>
        void FocusNextColumn()
        {
            Column current = FocusedColumn;
            int start = current == null ? 0 : columns.IndexOf(current) + 1;
            for (int i = start; i < columns.Count; i++)
            {
                Column column = columns[i];
                if (column.IsVisible && column.IsTabStop && !column.IsReadOnly)
                {
                    FocusCell(SelectedRowIndex, column);
                    return;
                }
            }
            FocusNextRowFirstEditColumn();
        }

        #endregion

        #region Editing

        /// <summary>
        /// Ends the edit of the current cell, keeping what was typed.
        /// </summary>
        public void EndEdit()
        {
            if (!view.IsLoaded) return;
            view.CommitEdit(DataGridEditingUnit.Row, true);
        }

        internal virtual void OnBeginningEdit(DataGridBeginningEditEventArgs e)
        {
            int index = e.Row.GetIndex();
            Column column = e.Column as Column;
            IHashObject row = GetRowData(index);
            if (row == null || column == null) return;
            if (!GetRowEnabled(index) || IsReadOnly || (IsModifyOnly && IsEmpty(row)) || !column.IsEnabled)
            {
                e.Cancel = true;
                return;
            }
            if (column.RaiseInitEdit(index, row))
            {
                e.Cancel = true;
                return;
            }
            DataGridCellBeginEditEventArgs args = new DataGridCellBeginEditEventArgs(index, row, column);
            EventHandler<DataGridCellBeginEditEventArgs> handler = CellBeginEdit;
            if (handler != null) handler(this, args);
            if (args.Cancel)
            {
                e.Cancel = true;
                if (args.NeedFocusNextColumn) Dispatcher.BeginInvoke(new Action(FocusNextColumn));
            }
        }

        void OnCellEditEnding(DataGridCellEditEndingEventArgs e)
        {
            if (e.Cancel || e.EditAction != DataGridEditAction.Commit) return;
            Column column = e.Column as Column;
            int index = e.Row.GetIndex();
            object value;
            if (column == null || string.IsNullOrEmpty(column.DataField) || !column.TryGetEditedValue(e.EditingElement, out value)) return;
            Dispatcher.BeginInvoke(new Action(delegate { SetCellValue(index, column, value); }));
        }

        /// <summary>
        /// Puts a value in a cell as the user's input: the row takes it, the column's Change may
        /// replace or refuse it, and the grid's Change follows.
        /// </summary>
        internal void SetCellValue(int rowIndex, Column column, object value)
        {
            IHashObject row = GetRowData(rowIndex);
            if (row == null) return;
            string field = column.DataField;
            object old = row.GetValue(field);
            if (Equals(old, value) || (old == null && "".Equals(value))) return;
            if (IsEmpty(row) && !IsModifyOnly) OnNewRecord(rowIndex, row);
            row[field] = value;
            ColumnChangeEventArgs e = new ColumnChangeEventArgs(rowIndex, row, column, old, value);
            column.RaiseChange(e);
            if (e.Cancel) row[field] = old;
            else if (!Equals(e.Value, value)) row[field] = e.Value;
            if (!e.Cancel) ComputeFormulas(rowIndex, column);
            RefreshRow(rowIndex);
            OnChange();
        }

        #endregion

        #region Keys and mouse

        /// <summary>
        /// Raises RowKeyDown for a key pressed in a row; a key reaches the grid's own handling
        /// (moving, editing) only through this method.
        /// </summary>
        protected virtual void DoRowKeyDown(KeyEventArgs e)
        {
            rowKeyPassed = true;
            EventHandler<DataGridRowKeyDownEventArgs> handler = RowKeyDown;
            if (handler == null) return;
            DataGridRowKeyDownEventArgs args = new DataGridRowKeyDownEventArgs(SelectedRowIndex, SelectedRowData, e.Key);
            handler(this, args);
            if (args.Handled) e.Handled = true;
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (SelectedRowIndex >= 0)
            {
                rowKeyPassed = false;
                DoRowKeyDown(e);
                if (!rowKeyPassed) e.Handled = true;
                if (e.Handled) return;
                if (e.Key == Key.Enter)
                {
                    System.Windows.Controls.TextBox editor = Keyboard.FocusedElement as System.Windows.Controls.TextBox;
                    TextColumn textColumn = FocusedColumn as TextColumn;
                    NumberColumn numberColumn = FocusedColumn as NumberColumn;
                    if ((textColumn != null && textColumn.RaiseEnterPress(SelectedRowIndex, SelectedRowData, editor))
                        || (numberColumn != null && numberColumn.RaiseEnterPress(SelectedRowIndex, SelectedRowData, editor)))
                    {
                        e.Handled = true;
                        return;
                    }
                    CancelEventArgs args = new CancelEventArgs();
                    EventHandler<CancelEventArgs> handler = RowEnterPress;
                    if (handler != null) handler(this, args);
                    e.Handled = true;
                    if (!args.Cancel)
                    {
                        EndEdit();
                        FocusNextColumn();
                    }
                    return;
                }
                SelectorColumn selectorColumn = FocusedColumn as SelectorColumn;
                if (selectorColumn != null && (Keyboard.Modifiers == ModifierKeys.Control || (e.Key >= Key.F1 && e.Key <= Key.F12)) && selectorColumn.RaiseShortcutPress())
                {
                    e.Handled = true;
                    return;
                }
                if (e.Key == Key.Delete && Keyboard.Modifiers == ModifierKeys.Shift && IsCanDeleteRowByHotKey && !IsReadOnly && !IsModifyOnly)
                {
                    e.Handled = true;
                    DeleteSelectedRow();
                    return;
                }
                if (e.Key == Key.Insert && Keyboard.Modifiers == ModifierKeys.Shift && IsCanInsertRowByHotKey && !IsReadOnly && !IsModifyOnly)
                {
                    e.Handled = true;
                    InsertRowData(Math.Max(0, SelectedRowIndex));
                    return;
                }
            }
            base.OnPreviewKeyDown(e);
        }

        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            DataGridRow container = FindAncestor<DataGridRow>(e.OriginalSource as DependencyObject);
            if (container == null) return;
            DataGridCell cell = FindAncestor<DataGridCell>(e.OriginalSource as DependencyObject);
            Column column = cell == null ? null : cell.Column as Column;
            if (column != null) column.RaiseDoubleClick();
            DoRowDoubleClick();
        }

        /// <summary>
        /// A tree row's toggle was clicked: its expand state is already the new one.
        /// </summary>
        protected virtual void DoRowToggleExpanded(DataGridRowToggleExpandedEventArgs e)
        {
            EventHandler<DataGridRowToggleExpandedEventArgs> handler = RowToggleExpanded;
            if (handler != null) handler(this, e);
        }

        public event EventHandler<DataGridRowToggleExpandedEventArgs> RowToggleExpanded;

        /// <summary>
        /// The mouse rests on a cell: handlers may fill the cell's tip with controls.
        /// </summary>
        public event EventHandler<DataGridCellHintControlEventArgs> CellMouseEnterHint;

        void OnCellMouseEnter(object sender, MouseEventArgs e)
        {
            DataGridCell cell = (DataGridCell)sender;
            DataGridRow container = FindAncestor<DataGridRow>(cell);
            Column column = cell.Column as Column;
            EventHandler<DataGridCellHintControlEventArgs> handler = CellMouseEnterHint;
            if (container == null || column == null || handler == null) return;
            int index = container.GetIndex();
            IHashObject row = GetRowData(index);
            if (row == null) return;
            DataGridCellHintControlEventArgs args = new DataGridCellHintControlEventArgs(index, row, column);
            handler(this, args);
            if (args.Cancel || args.ControlList.Count == 0)
            {
                cell.ToolTip = null;
                return;
            }
            StackPanel panel = new StackPanel();
            foreach (UIElement control in args.ControlList) panel.Children.Add(control);
            cell.ToolTip = new ToolTip { Content = panel, Background = args.Background, BorderBrush = args.BorderBrush };
            ToolTipService.SetInitialShowDelay(cell, (int)(args.WaitingTime * 1000));
        }

        /// <summary>
        /// A row was double clicked.
        /// </summary>
        protected virtual void DoRowDoubleClick()
        {
            EventHandler handler = RowDoubleClick;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        protected override void OnPreviewMouseUp(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseUp(e);
            DataGridCell cell = FindAncestor<DataGridCell>(e.OriginalSource as DependencyObject);
            DataGridRow container = FindAncestor<DataGridRow>(cell);
            Column column = cell == null ? null : cell.Column as Column;
            if (container == null || column == null) return;
            int index = container.GetIndex();
            IHashObject row = GetRowData(index);
            if (row == null) return;
            bool left = e.ChangedButton == MouseButton.Left;
            RowState state = FindState(row);
            if (left && state != null && state.ExpandColumn == column && state.Expanded != null)
            {
                state.Expanded = !state.Expanded.Value;
                RefreshRow(index);
                DoRowToggleExpanded(new DataGridRowToggleExpandedEventArgs(index, row, column, state.Expanded.Value));
            }
            else if (left) column.OnCellClick(index, row);
            EventHandler<DataGridCellClickEventArgs> handler = CellClick;
            if (handler != null) handler(this, new DataGridCellClickEventArgs(index, row, column, left));
        }

        internal static T FindAncestor<T>(DependencyObject element) where T : DependencyObject
        {
            while (element != null && !(element is T))
            {
                element = element is Visual ? VisualTreeHelper.GetParent(element) : LogicalTreeHelper.GetParent(element);
            }
            return (T)element;
        }

        static T FindDescendant<T>(DependencyObject parent, Predicate<T> match) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                T found = child as T;
                if (found != null && match(found)) return found;
                found = FindDescendant(child, match);
                if (found != null) return found;
            }
            return null;
        }

        #endregion

        #region Sorting

        void OnSorting(DataGridSortingEventArgs eventArgs)
        {
            eventArgs.Handled = true;
            Column column = eventArgs.Column as Column;
            if (column == null || !column.AllowSort) return;
            DoBeforeProcessSort(column);
            DoProcessSort(column);
        }

        /// <summary>
        /// The other columns lose their sort order before the clicked one is sorted.
        /// </summary>
        protected virtual void DoBeforeProcessSort(Column clickColumn)
        {
            foreach (Column column in columns)
            {
                if (column != clickColumn) column.SortOrder = ColumnSortOrder.None;
            }
        }

        /// <summary>
        /// Sorts by the clicked column, ascending first, then descending: through the pager when
        /// the rows come in pages, else in the grid's own rows.
        /// </summary>
        protected virtual void DoProcessSort(Column clickColumn)
        {
            clickColumn.SortOrder = clickColumn.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            bool ascending = clickColumn.SortOrder == ColumnSortOrder.Ascending;
            if (HasPager && Pager.PageCount > 1 && !SortsOwnRows)
            {
                Pager.Sort(clickColumn.DataField, ascending);
                return;
            }
            int records = RecordCount;
            System.Collections.Generic.List<IHashObject> sorted = new System.Collections.Generic.List<IHashObject>();
            for (int i = 0; i < records; i++) sorted.Add(rows[i]);
            string field = clickColumn.DataField;
            GridRows.Sort(sorted, field, ascending);
            IHashObject current = SelectedRowData;
            KeepSelection(delegate
            {
                for (int i = 0; i < records; i++) rows[i] = sorted[i];
            });
            if (current != null) SelectIndex(rows.IndexOf(current));
        }

        /// <summary>
        /// The grid sorts the rows it holds even when they came through a pager.
        /// </summary>
        protected virtual bool SortsOwnRows
        {
            get { return false; }
        }

        /// <summary>
        /// No column shows a sort order any more.
        /// </summary>
        public void ClearSortFlag()
        {
            foreach (Column column in columns) column.SortOrder = ColumnSortOrder.None;
        }

        #endregion
    }

    public partial class DataGrid
    {
        internal System.Windows.Controls.DataGrid View
        {
            get { return view; }
        }

    }

    /// <summary>
    /// The row and column under the mouse; -1 for none. A class, so that a caller that has no
    /// position can hold null (GoodsPage tests the grid's position against null).
    /// </summary>
    public class DataGridMousePosition
    {
        public DataGridMousePosition(int rowIndex, int columnIndex)
        {
            RowIndex = rowIndex;
            ColumnIndex = columnIndex;
        }

        public int RowIndex { get; private set; }

        public int ColumnIndex { get; private set; }
    }
}
