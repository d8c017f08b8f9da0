using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;
using Carpa.Collections;
using Galbenia.Windows.Common;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A grid of rows, each row a HashObject whose fields the Columns show. Rows up to
    /// DefaultRowCount are kept as blank rows for input; RecordCount counts the rows up to the last
    /// one holding data, SaveData gives the rows that hold data. A grid with a Pager pages through
    /// a data source that the page service keeps (the server context value under the grid's name).
    /// The row state (enabled, selected, hint, cell colours) follows the row when rows move.
    /// The grid shows its rows on an inner System.Windows DataGrid.
    /// </summary>
    [ContentProperty("Columns")]
    public partial class DataGrid : Control, IControl, IFormInject, IServerContextControl, IDataBoundControl
    {
        /// <summary>
        /// A key pressed in the grid: the grid's pages attach a KeyEventHandler, as to any element.
        /// </summary>
        public new event System.Windows.Input.KeyEventHandler KeyDown
        {
            add { AddHandler(UIElement.KeyDownEvent, value); }
            remove { RemoveHandler(UIElement.KeyDownEvent, value); }
        }

        readonly System.Windows.Controls.DataGrid view;
        readonly System.Windows.Controls.DockPanel layout = new System.Windows.Controls.DockPanel { LastChildFill = true };
        readonly System.Windows.Controls.WrapPanel footer = new System.Windows.Controls.WrapPanel { Visibility = Visibility.Collapsed };
        readonly DataGridColumnCollection columns;
        readonly ObservableCollection<IHashObject> rows = new ObservableCollection<IHashObject>();
        readonly Dictionary<IHashObject, RowState> rowStates = new Dictionary<IHashObject, RowState>(RowComparer.Instance);
        readonly List<IHashObject> selectedRows = new List<IHashObject>();
        readonly Dictionary<string, object> summaryValues = new Dictionary<string, object>();
        readonly List<IHashObject> boundRows = new List<IHashObject>();
        Form form;
        DataPager pager;
        int defaultRowCount;
        int selectedRowIndex = -1;
        bool initialized;

        public delegate void BeforeModifyRowData(object sender, object rowData);

        public DataGrid()
        {
            view = new System.Windows.Controls.DataGrid
            {
                AutoGenerateColumns = false,
                CanUserAddRows = false,
                CanUserDeleteRows = false,
                SelectionMode = System.Windows.Controls.DataGridSelectionMode.Single,
            };
            System.Windows.Controls.DockPanel.SetDock(footer, System.Windows.Controls.Dock.Bottom);
            layout.Children.Add(footer);
            layout.Children.Add(view);
            Content = layout;
            columns = new DataGridColumnCollection(this);
            OldSelectedRowIndex = -1;
            IsCanDeleteRowByHotKey = true;
            IsCanInsertRowByHotKey = true;
            AllowSort = true;
            AllowExport = true;
            AllowFilter = true;
            AllowReorder = true;
            AllowHideColumn = true;
            Height = Galbenia.Windows.Common.ClientSettings.GridDefaultHeight;
            AllowResetConfig = true;
            AllowCopyCellText = true;
            AllowDisplayNumberFormat = true;
            UseDefaultNumberFormat = true;
            SummaryText = "合计";
            view.ItemsSource = rows;
            ShowHeaders();
            HookView();
        }

        #region Columns

        /// <summary>
        /// The grid's columns; a column is found by its ColumnName or DataField.
        /// </summary>
        public DataGridColumnCollection Columns
        {
            get { return columns; }
        }

        /// <summary>
        /// The column of this ColumnName, else of this DataField; null when none is.
        /// </summary>
        public Column FindColumn(string columnNameOrDataField)
        {
            return columns[columnNameOrDataField];
        }

        /// <summary>
        /// The column of this name as a T; null when there is none or it is no T.
        /// </summary>
        public T FindColumn<T>(string columnNameOrDataField) where T : Column
        {
            return FindColumn(columnNameOrDataField) as T;
        }

        /// <summary>
        /// As FindColumn; with searchChildren the bands' child columns are searched too.
        /// </summary>
        public Column FindColumn(string columnNameOrDataField, bool searchChildren)
        {
            Column found = FindColumn(columnNameOrDataField);
            if (found != null || !searchChildren) return found;
            foreach (Column column in columns)
            {
                foreach (Column child in column.Children)
                {
                    if (child.ColumnName == columnNameOrDataField || child.DataField == columnNameOrDataField) return child;
                }
            }
            return null;
        }

        /// <summary>
        /// The column that has the focus (the current cell's), or null.
        /// </summary>
        public Column FocusedColumn
        {
            get { return view.CurrentColumn as Column; }
            set
            {
                if (value == null) return;
                FocusCell(SelectedRowIndex, value);
            }
        }

        /// <summary>
        /// The column of the current cell.
        /// </summary>
        public Column SelectedColumn
        {
            get { return FocusedColumn; }
        }

        /// <summary>
        /// Columns keep the focus column when the grid moves between rows.
        /// </summary>
        public bool FocusCurrentColumn { get; set; }

        /// <summary>
        /// Hiding a column moves the columns after it left in the saved order.
        /// </summary>
        public bool UpdateColDisplayIndexAfterHideCol { get; set; }

        /// <summary>
        /// The value of a row's field that a column shows (by the column's ColumnName or DataField).
        /// </summary>
        public object GetColumnValue(string columnNameOrDataField, int rowIndex)
        {
            return GetColumnValue(columnNameOrDataField, GetRowData(rowIndex));
        }

        /// <summary>
        /// The value of a row's field that a column shows, for the row's data itself.
        /// </summary>
        public object GetColumnValue(string columnNameOrDataField, IHashObject row)
        {
            if (row == null) return null;
            Column column = FindColumn(columnNameOrDataField);
            return row.GetValue(column != null && !string.IsNullOrEmpty(column.DataField) ? column.DataField : columnNameOrDataField);
        }

        /// <summary>
        /// The value of a row's field, converted to T.
        /// </summary>
        public T GetValue<T>(int rowIndex, string dataField)
        {
            IHashObject row = GetRowData(rowIndex);
            return row == null ? default(T) : row.GetValue<T>(dataField, default(T));
        }

        /// <summary>
        /// Sets one field of a row and shows it.
        /// </summary>
        public void SetItemValue(int rowIndex, string dataField, object value)
        {
            IHashObject row = GetRowData(rowIndex);
            if (row == null) return;
            row[dataField] = value;
            RefreshRow(rowIndex);
            OnChange();
        }

        internal void OnColumnsChanged()
        {
            if (initialized) RefreshView();
        }

        #endregion

        #region Data

        /// <summary>
        /// The grid's rows. Setting it binds the rows (each converted to a HashObject by
        /// ConvertDataSource), raising BeforeDataBind and AfterDataBind.
        /// </summary>
        public IList DataSource
        {
            get { return rows; }
            set { Bind(value); }
        }

        /// <summary>
        /// Binds these rows (Refresh(null) empties the grid).
        /// </summary>
        public void Refresh(IList dataSource)
        {
            Bind(dataSource);
        }

        /// <summary>
        /// Runs loaded once the grid is loaded into the view: at once when it is already.
        /// </summary>
        public void WaitForLoaded(Action loaded)
        {
            if (IsLoaded)
            {
                loaded();
                return;
            }
            RoutedEventHandler handler = null;
            handler = delegate
            {
                Loaded -= handler;
                loaded();
            };
            Loaded += handler;
        }

        /// <summary>
        /// The server context value of the grid: a pager's information from the page service, or
        /// the rows themselves.
        /// </summary>
        public object PagerDataSource
        {
            get { return HasPager ? (object)Pager.DataSource : rows; }
            set { SetServerContextValue(value); }
        }

        protected virtual IList ConvertDataSource(IList dataSource)
        {
            List<IHashObject> list = new List<IHashObject>();
            if (dataSource == null) return list;
            foreach (object item in dataSource) list.Add(ToRow(item));
            return list;
        }

        internal void Bind(IList dataSource)
        {
            EndEdit();
            OnBeforeDataBind();
            IList list = ConvertDataSource(dataSource);
            OldSelectedRowIndex = -1;
            selectedRowIndex = -1;
            rowStates.Clear();
            selectedRows.Clear();
            rows.Clear();
            foreach (object item in list) rows.Add(ToRow(item));
            boundRows.Clear();
            foreach (IHashObject row in rows) boundRows.Add(row.Clone());
            FillDefaultRows();
            DoAfterDataBind();
            LoadSummary();
            OnAfterDataBind();
        }

        static IHashObject ToRow(object item)
        {
            IHashObject row = item as IHashObject;
            if (row != null) return row;
            IDictionary<string, object> dictionary = item as IDictionary<string, object>;
            return dictionary != null ? new HashObject(dictionary) : new HashObject();
        }

        /// <summary>
        /// Runs once the rows are bound, before AfterDataBind is raised.
        /// </summary>
        protected virtual void DoAfterDataBind()
        {
        }

        public event EventHandler BeforeDataBind;

        public event EventHandler AfterDataBind;

        protected void OnBeforeDataBind()
        {
            EventHandler handler = BeforeDataBind;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        protected void OnAfterDataBind()
        {
            EventHandler handler = AfterDataBind;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// The grid's data changed: a cell was edited, or rows were added, changed or deleted.
        /// </summary>
        public event EventHandler Change;

        protected void OnChange()
        {
            LoadSummary(true);
            EventHandler handler = Change;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// The field of the form's data that the grid edits, as a list of rows.
        /// </summary>
        public string DataField { get; set; }

        void IDataBoundControl.DataBind(IFormDataController dataController)
        {
            if (!string.IsNullOrEmpty(DataField)) Bind(dataController.GetValue(DataField) as IList);
        }

        void IDataBoundControl.SaveData(IFormDataController dataController, bool ignoreValidation)
        {
            if (!ignoreValidation && IsEnabled && IsVisible) CheckValue();
            if (!string.IsNullOrEmpty(DataField)) dataController.SetValue(DataField, SaveData());
        }

        /// <summary>
        /// Raised before the form's data is saved, with the grid's saved rows as the value; a
        /// handler that sets Result to false stops the save with its Message.
        /// </summary>
        public event EventHandler<ValidateEventArgs> Validate;

        /// <summary>
        /// Raises Validate; throws with the message shown to the user when a handler refuses the rows.
        /// </summary>
        public void CheckValue()
        {
            EventHandler<ValidateEventArgs> handler = Validate;
            if (handler == null) return;
            ValidateEventArgs e = new ValidateEventArgs(SaveData());
            handler(this, e);
            if (!e.Result) throw new InvalidOperationException(e.Message ?? string.Format("{0}的值无效！", Name));
        }

        /// <summary>
        /// The rows that hold data, in grid order (blank rows left out).
        /// </summary>
        public IList SaveData()
        {
            EndEdit();
            return DoSaveData();
        }

        /// <summary>
        /// As SaveData; with includeEmpty the blank rows come too.
        /// </summary>
        public IList SaveData(bool includeEmpty)
        {
            if (!includeEmpty) return SaveData();
            EndEdit();
            return new List<IHashObject>(rows);
        }

        protected virtual IList DoSaveData()
        {
            HashObjectList list = new HashObjectList();
            foreach (IHashObject row in rows)
            {
                if (!IsEmpty(row)) list.Add(row);
            }
            return list;
        }

        /// <summary>
        /// The saved rows as JSON.
        /// </summary>
        public string SavaDataForTest()
        {
            return new Galbenia.Web.Ajax.JavaScriptSerializer().Serialize(SaveData());
        }

        /// <summary>
        /// The rows as they were bound, dropping the changes made since.
        /// </summary>
        public void RollBack()
        {
            List<IHashObject> copy = new List<IHashObject>();
            foreach (IHashObject row in boundRows) copy.Add(row.Clone());
            Bind(copy);
        }

        /// <summary>
        /// The rows that hold data; setting it binds these rows.
        /// </summary>
        public IList Data
        {
            get { return SaveData(); }
            set { Bind(value); }
        }

        /// <summary>
        /// The rows up to the last one that holds data (RecordCount).
        /// </summary>
        public int Count
        {
            get { return RecordCount; }
        }

        /// <summary>
        /// The grid's rows by index, a blank row read as null; setting a row puts it in place.
        /// </summary>
        public IList Rows
        {
            get { return new RowList(this); }
        }

        sealed class RowList : System.Collections.ObjectModel.Collection<IHashObject>
        {
            readonly DataGrid grid;

            public RowList(DataGrid grid)
                : base(new List<IHashObject>(grid.rows.Count))
            {
                this.grid = grid;
                foreach (IHashObject row in grid.rows) Items.Add(IsEmpty(row) ? null : row);
            }

            protected override void SetItem(int index, IHashObject item)
            {
                base.SetItem(index, item);
                grid.ModifyRowData(index, item ?? new HashObject(), true);
            }

            protected override void InsertItem(int index, IHashObject item)
            {
                base.InsertItem(index, item);
                grid.InsertRowData(index, item);
            }

            protected override void RemoveItem(int index)
            {
                base.RemoveItem(index);
                grid.DeleteRow(index);
            }
        }

        /// <summary>
        /// Removes every row (the blank input rows come back).
        /// </summary>
        public void Clear()
        {
            Bind(null);
        }

        /// <summary>
        /// A new blank row for this grid.
        /// </summary>
        public IHashObject CreateRowData()
        {
            return new HashObject();
        }

        #endregion

        #region Rows

        /// <summary>
        /// The rows the grid shows, blank input rows included.
        /// </summary>
        public int RowCount
        {
            get { return rows.Count; }
        }

        /// <summary>
        /// The rows up to the last one that holds data.
        /// </summary>
        public int RecordCount
        {
            get
            {
                for (int i = rows.Count - 1; i >= 0; i--)
                {
                    if (!IsEmpty(rows[i])) return i + 1;
                }
                return 0;
            }
        }

        /// <summary>
        /// The rows the grid keeps at least, as blank rows for input.
        /// </summary>
        public int DefaultRowCount
        {
            get { return defaultRowCount; }
            set
            {
                defaultRowCount = Math.Max(0, value);
                FillDefaultRows();
            }
        }

        /// <summary>
        /// The most rows that hold data; 0 for no limit.
        /// </summary>
        public int MaxRowCount { get; set; }

        /// <summary>
        /// Shift+Delete deletes the row that holds the focus.
        /// </summary>
        public bool IsCanDeleteRowByHotKey { get; set; }

        /// <summary>
        /// Shift+Insert inserts a blank row before the row that holds the focus.
        /// </summary>
        public bool IsCanInsertRowByHotKey { get; set; }

        /// <summary>
        /// The row headers show the rows' numbers (as GetRowNo handlers give them).
        /// </summary>
        public bool NeedRowIndex
        {
            get { return needRowIndex; }
            set
            {
                needRowIndex = value;
                ShowHeaders();
            }
        }

        bool needRowIndex;

        /// <summary>
        /// False hides the rows' numbers, even where NeedRowIndex or a GetRowNo handler asks for them.
        /// </summary>
        public bool ShowRowNo
        {
            get { return showRowNo; }
            set
            {
                showRowNo = value;
                ShowHeaders();
            }
        }

        bool showRowNo = true;

        /// <summary>
        /// The column headers are shown (the default).
        /// </summary>
        public bool ShowHeader
        {
            get { return showHeader; }
            set
            {
                showHeader = value;
                ShowHeaders();
            }
        }

        bool showHeader = true;

        /// <summary>
        /// Rows may be changed but none added or deleted.
        /// </summary>
        public bool IsModifyOnly { get; set; }

        /// <summary>
        /// The row at rowIndex; null outside the rows.
        /// </summary>
        public IHashObject GetRowData(int rowIndex)
        {
            return rowIndex >= 0 && rowIndex < rows.Count ? rows[rowIndex] : null;
        }

        /// <summary>
        /// The row at rowIndex in the order the rows are kept.
        /// </summary>
        public IHashObject FindRowData(int rowIndex)
        {
            return GetRowData(rowIndex);
        }

        protected bool IsEmptyRow(int rowIndex)
        {
            return IsEmpty(GetRowData(rowIndex));
        }

        static bool IsEmpty(IHashObject row)
        {
            return row == null || row.Count == 0;
        }

        /// <summary>
        /// Called with the grid and the new row before ModifyRowData takes it.
        /// </summary>
        public BeforeModifyRowData beforeModifyRowData;

        /// <summary>
        /// Puts rowData in place of the row at rowIndex, keeping the row's state; with raiseChange
        /// the grid's Change is raised.
        /// </summary>
        public void ModifyRowData(int rowIndex, object rowData, bool raiseChange)
        {
            if (rowIndex < 0 || rowIndex >= rows.Count) return;
            IHashObject row = ToRow(rowData);
            if (beforeModifyRowData != null) beforeModifyRowData(this, row);
            IHashObject old = rows[rowIndex];
            RowState state;
            if (!ReferenceEquals(old, row) && rowStates.TryGetValue(old, out state))
            {
                rowStates.Remove(old);
                rowStates[row] = state;
            }
            int selected = selectedRows.IndexOf(old);
            if (selected >= 0) selectedRows[selected] = row;
            KeepSelection(delegate { rows[rowIndex] = row; });
            if (raiseChange) OnChange();
            else LoadSummary(true);
        }

        public void ModifyRowData(int rowIndex, object rowData)
        {
            ModifyRowData(rowIndex, rowData, false);
        }

        /// <summary>
        /// ModifyRowData that keeps the named fields of the row being replaced (such as a row's
        /// tick in a check column).
        /// </summary>
        public void ModifyRowData(int rowIndex, object rowData, bool raiseChange, string[] keepFields)
        {
            if (rowIndex < 0 || rowIndex >= rows.Count) return;
            IHashObject row = ToRow(rowData);
            IHashObject old = rows[rowIndex];
            if (keepFields != null && old != null && !ReferenceEquals(old, row))
            {
                foreach (string field in keepFields)
                {
                    if (old.ContainsKey(field)) row[field] = old[field];
                }
            }
            ModifyRowData(rowIndex, row, raiseChange);
        }

        /// <summary>
        /// The row that holds the focus, or null.
        /// </summary>
        public IHashObject SelectedRowData
        {
            get { return GetRowData(SelectedRowIndex); }
        }

        public object SelectedRowItem
        {
            get { return SelectedRowData; }
        }

        public void ModifySelectedRowData(object rowData)
        {
            ModifyRowData(SelectedRowIndex, rowData, true);
        }

        /// <summary>
        /// Empties the row that holds the focus.
        /// </summary>
        public void ClearSelectedRowData()
        {
            if (SelectedRowIndex >= 0) ModifyRowData(SelectedRowIndex, new HashObject(), true);
        }

        /// <summary>
        /// The index of the row that holds the focus; -1 when none does.
        /// </summary>
        public int SelectedRowIndex
        {
            get { return selectedRowIndex < rows.Count ? selectedRowIndex : -1; }
            set { SetSelectedRowIndex(value, true); }
        }

        /// <summary>
        /// The row that held the focus before the last move.
        /// </summary>
        public int OldSelectedRowIndex { get; private set; }

        /// <summary>
        /// Moves the focus to a row; with focus the grid takes the keyboard focus.
        /// </summary>
        public void SetSelectedRowIndex(int rowIndex)
        {
            SetSelectedRowIndex(rowIndex, true);
        }

        public void SetSelectedRowIndex(int rowIndex, bool focus)
        {
            if (rowIndex >= rows.Count) rowIndex = rows.Count - 1;
            SelectIndex(rowIndex);
            if (focus && rowIndex >= 0) FocusCell(rowIndex, FocusedColumn ?? FirstVisibleColumn(false));
        }

        /// <summary>
        /// Moves the focus to a row; selected runs once the grid shows it there.
        /// </summary>
        public void SetSelectedRowIndex(int rowIndex, bool focus, Action selected)
        {
            SetSelectedRowIndex(rowIndex, focus);
            if (selected != null) Dispatcher.BeginInvoke(selected, System.Windows.Threading.DispatcherPriority.Loaded);
        }

        /// <summary>
        /// Fetches the pager's page again and puts in place the rows whose field has this value.
        /// </summary>
        public void PagerModifyRowData(string dataField, object value)
        {
            if (!HasPager) return;
            Pager.FetchPage(delegate(IList fetched)
            {
                foreach (object item in fetched)
                {
                    IHashObject row = ToRow(item);
                    if (!Equals(Convert.ToString(row.GetValue(dataField)), Convert.ToString(value))) continue;
                    for (int i = 0; i < rows.Count; i++)
                    {
                        if (Equals(Convert.ToString(rows[i].GetValue(dataField)), Convert.ToString(value))) ModifyRowData(i, row, true);
                    }
                }
            });
        }

        /// <summary>
        /// Raises an error unless a row with data may be added: the grid is editable, may grow,
        /// and is below MaxRowCount.
        /// </summary>
        public void CheckCanAppend()
        {
            if (IsReadOnly || IsModifyOnly) throw new AbortException("表格不允许增加行");
            if (MaxRowCount > 0 && RecordCount >= MaxRowCount) throw new AbortException(string.Format("表格最多只能有 {0} 行", MaxRowCount));
        }

        /// <summary>
        /// Puts rowData in the first blank row after the rows that hold data, or in a new row at
        /// the end; returns its index.
        /// </summary>
        public int AppendRowData(object rowData)
        {
            int index = RecordCount;
            IHashObject row = rowData == null ? new HashObject() : ToRow(rowData);
            if (index < rows.Count) ModifyRowData(index, row, false);
            else rows.Add(row);
            OnNewRecord(index, row);
            OnChange();
            return index;
        }

        /// <summary>
        /// Appends the row and, with focusRow, moves the focus to it.
        /// </summary>
        public int AppendRowData(object rowData, bool focusRow)
        {
            int index = AppendRowData(rowData);
            if (focusRow) SetSelectedRowIndex(index, true);
            return index;
        }

        /// <summary>
        /// Appends the row and, with focusNextRow, moves the focus to the row after it.
        /// </summary>
        public void AppendRowDataFocusNextRow(object rowData, bool focusNextRow)
        {
            int index = AppendRowData(rowData);
            if (!focusNextRow) return;
            if (index + 1 >= rows.Count) rows.Add(new HashObject());
            SetSelectedRowIndex(index + 1, true);
        }

        /// <summary>
        /// Inserts a row (blank when rowData is null) before rowIndex.
        /// </summary>
        public void InsertRowData(int rowIndex, object rowData)
        {
            rowIndex = Math.Max(0, Math.Min(rowIndex, rows.Count));
            IHashObject row = rowData == null ? new HashObject() : ToRow(rowData);
            if (selectedRowIndex >= rowIndex) selectedRowIndex++;
            KeepSelection(delegate { rows.Insert(rowIndex, row); });
            OnNewRecord(rowIndex, row);
            OnChange();
        }

        public void InsertRowData(int rowIndex)
        {
            InsertRowData(rowIndex, null);
        }

        public void InsertRow(int rowIndex, object rowData)
        {
            InsertRowData(rowIndex, rowData);
        }

        public void InsertRowAt(int rowIndex)
        {
            InsertRowData(rowIndex, null);
        }

        public event EventHandler<DataGridNewRecordEventArgs> NewRecord;

        void OnNewRecord(int rowIndex, IHashObject row)
        {
            EventHandler<DataGridNewRecordEventArgs> handler = NewRecord;
            if (handler != null) handler(this, new DataGridNewRecordEventArgs(rowIndex, row));
        }

        public event EventHandler<DataGridRowDeletingEventArgs> RowDeleting;

        public event EventHandler RowDeleted;

        /// <summary>
        /// Raised when the user deletes the row that holds the focus; Cancel keeps it.
        /// </summary>
        public event EventHandler<CancelEventArgs> SelectedRowDeleting;

        protected virtual void DoBeforeDeleteRow(int rowIndex)
        {
        }

        /// <summary>
        /// Deletes the row at rowIndex unless RowDeleting cancels it; the blank input rows are kept.
        /// </summary>
        public void DeleteRow(int rowIndex)
        {
            IHashObject row = GetRowData(rowIndex);
            if (row == null) return;
            DataGridRowDeletingEventArgs e = new DataGridRowDeletingEventArgs(rowIndex, row);
            EventHandler<DataGridRowDeletingEventArgs> deleting = RowDeleting;
            if (deleting != null) deleting(this, e);
            if (e.Cancel) return;
            DoBeforeDeleteRow(rowIndex);
            EndEdit();
            if (selectedRowIndex >= rows.Count - 1 || selectedRowIndex > rowIndex) selectedRowIndex--;
            KeepSelection(delegate
            {
                rows.RemoveAt(rowIndex);
                FillDefaultRows();
            });
            rowStates.Remove(row);
            selectedRows.Remove(row);
            EventHandler deleted = RowDeleted;
            if (deleted != null) deleted(this, EventArgs.Empty);
            OnChange();
        }

        /// <summary>
        /// Deletes the row; a grid with a pager then fetches its page again. deleted runs after.
        /// </summary>
        public void DeleteRow(int rowIndex, Action deleted)
        {
            DeleteRow(rowIndex);
            if (HasPager) Pager.RefreshPage(deleted);
            else if (deleted != null) deleted();
        }

        /// <summary>
        /// Deletes the row that holds the focus unless SelectedRowDeleting cancels it.
        /// </summary>
        public void DeleteSelectedRow()
        {
            int index = SelectedRowIndex;
            if (index < 0) return;
            CancelEventArgs e = new CancelEventArgs();
            EventHandler<CancelEventArgs> handler = SelectedRowDeleting;
            if (handler != null) handler(this, e);
            if (!e.Cancel) DeleteRow(index);
        }

        /// <summary>
        /// Deletes the selected (checked) rows.
        /// </summary>
        public void DeleteSelectedItems()
        {
            foreach (IHashObject row in new List<IHashObject>(selectedRows))
            {
                int index = rows.IndexOf(row);
                if (index >= 0) DeleteRow(index);
            }
        }

        void FillDefaultRows()
        {
            while (rows.Count < defaultRowCount) rows.Add(new HashObject());
        }

        #endregion

        #region Row state

        RowState GetState(int rowIndex, bool create)
        {
            IHashObject row = GetRowData(rowIndex);
            if (row == null) return null;
            RowState state;
            if (!rowStates.TryGetValue(row, out state) && create) rowStates[row] = state = new RowState();
            return state;
        }

        /// <summary>
        /// A disabled row cannot be edited.
        /// </summary>
        public void SetRowEnabled(int rowIndex, bool enabled)
        {
            RowState state = GetState(rowIndex, true);
            if (state == null) return;
            state.Disabled = !enabled;
            RefreshRow(rowIndex);
        }

        public bool GetRowEnabled(int rowIndex)
        {
            RowState state = GetState(rowIndex, false);
            return GetRowData(rowIndex) != null && (state == null || !state.Disabled);
        }

        /// <summary>
        /// The tip shown when the mouse is on the row.
        /// </summary>
        public void SetRowHint(int rowIndex, string hint)
        {
            RowState state = GetState(rowIndex, true);
            if (state != null) state.Hint = hint;
        }

        /// <summary>
        /// The background of one cell of a row ("gray", "#RRGGBB").
        /// </summary>
        public void SetRowColumnBackColor(int rowIndex, Column column, string color)
        {
            RowState state = GetState(rowIndex, true);
            if (state == null || column == null) return;
            state.BackColors[column] = color;
            RefreshRow(rowIndex);
        }

        /// <summary>
        /// Shows or hides the check box of a row's check box column.
        /// </summary>
        public void SetRowCheckBoxVisible(int rowIndex, Column column, bool visible)
        {
            RowState state = GetState(rowIndex, true);
            if (state == null || column == null) return;
            if (visible) state.HiddenCheckBoxes.Remove(column);
            else if (!state.HiddenCheckBoxes.Contains(column)) state.HiddenCheckBoxes.Add(column);
            RefreshRow(rowIndex);
        }

        internal bool IsCheckBoxVisible(IHashObject row, Column column)
        {
            RowState state;
            return !(row != null && rowStates.TryGetValue(row, out state) && state.HiddenCheckBoxes.Contains(column));
        }

        /// <summary>
        /// The tree level and expand state of a row in a tree column; expanded is null for a row
        /// that has no children.
        /// </summary>
        public void SetRowColumnExpandInfo(int rowIndex, Column column, int level, bool? expanded)
        {
            RowState state = GetState(rowIndex, true);
            if (state == null) return;
            state.ExpandColumn = column;
            state.Level = level;
            state.Expanded = expanded;
            RefreshRow(rowIndex);
        }

        /// <summary>
        /// Drops the tree levels and expand states that SetRowColumnExpandInfo gave the rows.
        /// </summary>
        public void ClearRowsExpandInfo()
        {
            foreach (RowState state in rowStates.Values)
            {
                state.ExpandColumn = null;
                state.Level = 0;
                state.Expanded = null;
            }
            RefreshView();
        }

        internal RowState FindState(IHashObject row)
        {
            RowState state;
            return row != null && rowStates.TryGetValue(row, out state) ? state : null;
        }

        internal sealed class RowState
        {
            public readonly Dictionary<Column, string> BackColors = new Dictionary<Column, string>();
            public readonly List<Column> HiddenCheckBoxes = new List<Column>();
            public bool Disabled;
            public string Hint;
            public Column ExpandColumn;
            public int Level;
            public bool? Expanded;
        }

        sealed class RowComparer : IEqualityComparer<IHashObject>
        {
            public static readonly RowComparer Instance = new RowComparer();

            public bool Equals(IHashObject x, IHashObject y)
            {
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(IHashObject obj)
            {
                return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
            }
        }

        #endregion

        #region Selection (checked rows)

        /// <summary>
        /// The selected (checked) rows, in grid order.
        /// </summary>
        public IList SelectedItems
        {
            get
            {
                List<IHashObject> list = new List<IHashObject>();
                foreach (IHashObject row in rows)
                {
                    if (selectedRows.Contains(row)) list.Add(row);
                }
                return list;
            }
        }

        /// <summary>
        /// The selected (checked) rows, in the order they were selected.
        /// </summary>
        public IList SequenceSelectedItems
        {
            get { return new List<IHashObject>(selectedRows); }
        }

        public void SetRowSelected(int rowIndex, bool selected)
        {
            IHashObject row = GetRowData(rowIndex);
            if (row == null) return;
            bool isSelected = selectedRows.Contains(row);
            if (selected == isSelected) return;
            if (selected) selectedRows.Add(row);
            else selectedRows.Remove(row);
            RefreshRow(rowIndex);
        }

        public bool GetRowSelected(int rowIndex)
        {
            IHashObject row = GetRowData(rowIndex);
            return row != null && selectedRows.Contains(row);
        }

        /// <summary>
        /// Whether the row that holds the focus is selected (checked).
        /// </summary>
        public bool SelectedRowSelected
        {
            get { return GetRowSelected(SelectedRowIndex); }
            set { SetRowSelected(SelectedRowIndex, value); }
        }

        /// <summary>
        /// Selects (checks) every row that holds data.
        /// </summary>
        public void SelectAll()
        {
            for (int i = 0; i < rows.Count; i++)
            {
                if (!IsEmpty(rows[i]) && !selectedRows.Contains(rows[i])) selectedRows.Add(rows[i]);
            }
            RefreshView();
        }

        public void DeselectAll()
        {
            selectedRows.Clear();
            RefreshView();
        }

        #endregion

        #region Pager

        /// <summary>
        /// The pager through the page service's data source; created with the grid's first use of
        /// it.
        /// </summary>
        public DataPager Pager
        {
            get
            {
                if (pager == null)
                {
                    pager = new DataPager(this) { Visibility = Visibility.Collapsed };
                    System.Windows.Controls.DockPanel.SetDock(pager, System.Windows.Controls.Dock.Bottom);
                    layout.Children.Insert(0, pager);
                }
                return pager;
            }
        }

        /// <summary>
        /// Whether the grid's rows come from a server data source through its pager.
        /// </summary>
        public bool HasPager
        {
            get { return pager != null && pager.PagerId != null; }
        }

        /// <summary>
        /// The id under which the page service keeps the grid's data source.
        /// </summary>
        public string PagerClientId
        {
            get { return pager == null ? null : pager.PagerId; }
        }

        /// <summary>
        /// How many buttons with page numbers the pager shows.
        /// </summary>
        public int PagerNumericButtonCount
        {
            get { return Pager.NumericButtonCount; }
            set { Pager.NumericButtonCount = value; }
        }

        /// <summary>
        /// The rows a page holds.
        /// </summary>
        public int PagerPageSize
        {
            get { return Pager.PageSize; }
            set { Pager.PageSize = value; }
        }

        /// <summary>
        /// All rows come as one page.
        /// </summary>
        public bool PagerShowAll
        {
            get { return Pager.ShowAll; }
            set { Pager.ShowAll = value; }
        }

        public bool PagerShowRefreshButton
        {
            get { return Pager.ShowRefreshButton; }
            set { Pager.ShowRefreshButton = value; }
        }

        public bool PagerShowItemCount
        {
            get { return Pager.ShowItemCount; }
            set { Pager.ShowItemCount = value; }
        }

        public bool PagerShowPageSize
        {
            get { return Pager.ShowPageSize; }
            set { Pager.ShowPageSize = value; }
        }

        public bool PagerShowSummaryButton
        {
            get { return Pager.ShowSummaryButton; }
            set { Pager.ShowSummaryButton = value; }
        }

        public string PagerSummaryLabel
        {
            get { return Pager.SummaryLabel; }
            set { Pager.SummaryLabel = value; }
        }

        /// <summary>
        /// The page size follows the grid's height.
        /// </summary>
        public bool AutoPagerPageSize { get; set; }

        /// <summary>
        /// Raised before the pager moves to another page; Cancel keeps the page.
        /// </summary>
        public event EventHandler<CancelEventArgs> PagerPageIndexChanging;

        internal bool OnPagerPageIndexChanging()
        {
            CancelEventArgs e = new CancelEventArgs();
            EventHandler<CancelEventArgs> handler = PagerPageIndexChanging;
            if (handler != null) handler(this, e);
            return !e.Cancel;
        }

        /// <summary>
        /// What the grid tells the page service when its form loads: the page size, whether all
        /// rows come as one page, and the grid's configuration id.
        /// </summary>
        protected virtual IHashObject DoRequireClientInfo()
        {
            IHashObject info = new HashObject();
            info["PageSize"] = Pager.ShowAll ? int.MaxValue : Pager.PageSize;
            info["ShowAll"] = Pager.ShowAll;
            if (ConfigID != 0) info["ConfigGUID"] = ConfigGUID;
            return info;
        }

        /// <summary>
        /// Takes the grid's value from the page service: a pager's information (the pager then
        /// holds the first page), or the rows.
        /// </summary>
        protected virtual void SetServerContextValue(object value)
        {
            ApplyConfig();
            IHashObject info = value as IHashObject;
            if (info != null && info.ContainsKey("PagerId"))
            {
                Pager.Init(info);
                return;
            }
            Bind(value as IList);
        }

        IHashObject IServerContextControl.RequireClientInfo()
        {
            return DoRequireClientInfo();
        }

        void IServerContextControl.SetServerContextValue(object value)
        {
            SetServerContextValue(value);
        }

        #endregion

        #region Configuration

        /// <summary>
        /// The id under which the user's layout of the grid is saved.
        /// </summary>
        public int ConfigID { get; set; }

        string ConfigGUID
        {
            get { return ConfigID.ToString(); }
        }

        /// <summary>
        /// Raised when the columns take the saved layout again.
        /// </summary>
        public event EventHandler AfterReset;

        public event EventHandler<EventArgs> ConfigResetted;

        protected virtual void DoConfigColumns()
        {
        }

        protected virtual void DoAfterResetConfig()
        {
        }

        /// <summary>
        /// Applies the user's saved layout that came with the form (visible columns, captions),
        /// then DoConfigColumns and DoAfterResetConfig run and AfterReset is raised.
        /// </summary>
        internal void ApplyConfig()
        {
            Form owner = Form;
            IHashObject grids = owner == null ? null : owner.ServerContext.GetValue<IHashObject>("__Grids");
            IHashObject config = grids == null || ConfigID == 0 ? null : grids.GetValue<IHashObject>(ConfigGUID);
            if (config != null)
            {
                IHashObject visible = config.GetValue<IHashObject>("ColumnsVisible");
                IHashObject captions = config.GetValue<IHashObject>("ColumnsCaption");
                foreach (Column column in columns)
                {
                    string key = column.ColumnName ?? column.DataField;
                    if (key == null) continue;
                    if (visible != null && visible.ContainsKey(key) && column.AllowHide) column.IsVisible = visible.GetValue<bool>(key);
                    if (captions != null && captions.ContainsKey(key)) column.Caption = captions.GetValue<string>(key);
                }
            }
            DoConfigColumns();
            DoAfterResetConfig();
            EventHandler reset = AfterReset;
            if (reset != null) reset(this, EventArgs.Empty);
            EventHandler<EventArgs> resetted = ConfigResetted;
            if (resetted != null) resetted(this, EventArgs.Empty);
        }

        /// <summary>
        /// Saves the grid's layout (visible columns and captions) for the user.
        /// </summary>
        public void SaveGridConfig()
        {
            if (ConfigID == 0) return;
            IHashObject visible = new HashObject();
            IHashObject captions = new HashObject();
            foreach (Column column in columns)
            {
                string key = column.ColumnName ?? column.DataField;
                if (key == null) continue;
                visible[key] = column.IsVisible;
                if (column.Caption != null) captions[key] = column.Caption;
            }
            IHashObject data = new HashObject();
            data["ColumnsVisible"] = visible;
            data["ColumnsCaption"] = captions;
            DataServiceProxy.Instance.SaveGridConfig(ConfigGUID, data);
        }

        /// <summary>
        /// The columns' order or layout changed: it is saved for the user.
        /// </summary>
        public void NotifyConfigChanged()
        {
            foreach (Column column in columns)
            {
                XWDynamicColumn dynamic = column as XWDynamicColumn;
                if (dynamic != null) dynamic.RaiseBeforeNotifyConfig();
            }
            SaveGridConfig();
        }

        public void NotifyColumnReordered()
        {
            RefreshView();
            SaveGridConfig();
        }

        #endregion

        #region Flags

        /// <summary>
        /// A footer under the rows shows the columns' summaries.
        /// </summary>
        public bool ShowFooter
        {
            get { return showFooter; }
            set
            {
                showFooter = value;
                ShowSummaries();
            }
        }

        bool showFooter;

        /// <summary>
        /// The caption of the footer's summary row.
        /// </summary>
        public string SummaryText { get; set; }

        public bool AutoHeight { get; set; }

        public bool AutoWidth { get; set; }

        public bool UseDefaultNumberFormat { get; set; }

        public Galbenia.XiWa.Script.Proxy.XWNumberFormat DefaultNumberFormat { get; set; }

        public bool AllowExport { get; set; }

        public bool AllowXiWa { get; set; }

        public bool AllowExpression { get; set; }

        public bool AllowBaseInfoFilter { get; set; }

        public bool AllowFilter { get; set; }

        public bool AllowGrouping { get; set; }

        public bool AllowCollapse { get; set; }

        public bool AllowDistributing { get; set; }

        public bool AllowSort
        {
            get { return view.CanUserSortColumns; }
            set { view.CanUserSortColumns = value; }
        }

        public bool AllowReorder
        {
            get { return view.CanUserReorderColumns; }
            set { view.CanUserReorderColumns = value; }
        }

        /// <summary>
        /// The user may drag column borders (the grid's customization).
        /// </summary>
        public bool AllowCustomization
        {
            get { return view.CanUserResizeColumns; }
            set
            {
                view.CanUserResizeColumns = value;
                view.CanUserReorderColumns = value;
            }
        }

        public bool AllowResetConfig { get; set; }

        public bool AllowAddColumn { get; set; }

        public bool AllowHideColumn { get; set; }

        public bool AllowDisplayNumberFormat { get; set; }

        public bool AllowCopyCellText { get; set; }

        public bool AllowLocate { get; set; }

        public bool AllowFrozen { get; set; }

        public bool AllowShowStyle { get; set; }

        public bool AllowConfig { get; set; }

        /// <summary>
        /// The field whose value tells rows apart; rows are not appended twice with one value.
        /// </summary>
        public string UniqueKeyField { get; set; }

        /// <summary>
        /// The state of the grid's rows: grouped or merged by the user, or as bound.
        /// </summary>
        public XWGridState XWGridState { get; protected set; }

        #endregion

        #region Form

        /// <summary>
        /// The form the grid is placed on.
        /// </summary>
        public new Form Form
        {
            get { return form ?? base.Form; }
        }

        /// <summary>
        /// The action of the grid's form.
        /// </summary>
        public PageAction Action
        {
            get { return Form == null ? null : Form.Action; }
        }

        void IFormInject.SetForm(Form form)
        {
            this.form = form;
        }

        /// <summary>
        /// The grid of the form that holds the keyboard focus, or null.
        /// </summary>
        public static DataGrid FindFocusedGrid(Form form)
        {
            if (form == null) return null;
            foreach (IControl control in form.Controls)
            {
                DataGrid grid = control as DataGrid;
                if (grid != null && grid.IsKeyboardFocusWithin) return grid;
            }
            return null;
        }

        /// <summary>
        /// The rows cannot be edited.
        /// </summary>
        public bool IsReadOnly
        {
            get { return view.IsReadOnly; }
            set { view.IsReadOnly = value; }
        }

        /// <summary>
        /// The columns from the left that stay in place when the grid scrolls.
        /// </summary>
        public int FrozenColumnCount
        {
            get { return view.FrozenColumnCount; }
            set { view.FrozenColumnCount = value; }
        }

        /// <summary>
        /// The row that holds the focus (SelectedRowData).
        /// </summary>
        public object SelectedItem
        {
            get { return SelectedRowData; }
        }

        public bool CanFocus
        {
            get { return IsVisible && IsEnabled && IsTabStop; }
        }

        /// <summary>
        /// Runs once, when the grid is first shown.
        /// </summary>
        protected virtual void Initialize()
        {
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            if (initialized) return;
            initialized = true;
            Initialize();
        }

        #endregion
    }
}
