using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Input;
using Carpa.Collections;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// The states a grid's rows are in: as loaded, grouped (分组) or merged (合并); the other names
    /// are the pages' names for these three (the rows as loaded are the table the user edits:
    /// Editable, ModifyTable, STATE_GRID).
    /// </summary>
    public enum XWGridState
    {
        Normal,
        Group,
        Merge,
        None = Normal, 正常状态 = Normal, SHOW = Normal, NoGroup = Normal,
        Editable = Normal, ModifyTable = Normal, STATE_GRID = Normal,
        group = Group, GroupColumn = Group, GroupAttribute = Group, rgsGroup = Group,
        merge = Merge, Combine = Merge, GroupTotalColumn = Merge, MergeAll = Merge, rgsSum = Merge,
    }

    /// <summary>
    /// The grid of the self-defined (XiWa) pages: over the DataGrid, the layers of a tree of
    /// records (a row with children, SonNumField above 0, opens the layer of its children, whose
    /// parent id the pager's query takes under ParentIdParam), the grid's popup menu, business
    /// columns and export.
    /// </summary>
    public partial class XWGrid : DataGrid
    {
        readonly Stack<string> layers = new Stack<string>();
        object rootParentId;

        /// <summary>
        /// How new rows come into the grid: 0 lets the user type into the blank rows, any other
        /// value keeps the blank rows for rows that code adds.
        /// </summary>
        public int addType;

        public static class AddType
        {
            /// <summary>
            /// Rows come by copying (Ctrl+C / Ctrl+V) or by code, not by typing in a blank row.
            /// </summary>
            public const int CtrlC = 2;
        }

        /// <summary>
        /// Called with the grid and what to do to its business columns: 1 add, 0 set, -1 delete.
        /// </summary>
        public delegate void SetBusinessColumn(XWGrid grid, int type);

        public SetBusinessColumn setBusinessColumn;

        public XWGrid()
        {
            ParentIdParam = "parid";
            TypeIdField = "typeid";
            SonNumField = "sonnum";
            AllowXiWa = true;
        }

        /// <summary>
        /// The query parameter that holds the parent id of the layer shown.
        /// </summary>
        public string ParentIdParam { get; set; }

        /// <summary>
        /// The row field holding a record's id (the parent id of its children's layer).
        /// </summary>
        public string TypeIdField { get; set; }

        /// <summary>
        /// The row field counting a record's children.
        /// </summary>
        public string SonNumField { get; set; }

        /// <summary>
        /// The type id the self-defined page's records belong to.
        /// </summary>
        public string sztypeid { get; set; }

        /// <summary>
        /// The tree columns' level and expand fields of the rows.
        /// </summary>
        public string RowLevelField { get; set; }

        public string IsExpandField { get; set; }

        /// <summary>
        /// The rows came ordered from the server.
        /// </summary>
        public bool DataSourceOrdered { get; set; }

        /// <summary>
        /// Base-data columns are built from the type's configuration.
        /// </summary>
        public bool AutoBuildBaseInfo { get; set; }

        /// <summary>
        /// The page size is saved with the grid's layout.
        /// </summary>
        public bool SaveGridPagerPageSizeConfig { get; set; }

        /// <summary>
        /// The grid scrolls with the mouse wheel.
        /// </summary>
        public bool NeedResponseMouseWheelEvent { get; set; }

        /// <summary>
        /// The user may add, change and delete columns of self-defined fields.
        /// </summary>
        public bool AllowAddSelfColumn { get; set; }

        public bool AllowModifySelfColumn { get; set; }

        public bool AllowDeleteSelfColumn { get; set; }

        /// <summary>
        /// The user may hide the columns of self-defined fields.
        /// </summary>
        public bool AllowHideDSF { get; set; }

        /// <summary>
        /// The rows that fit in the grid.
        /// </summary>
        public int DisplayRowCount
        {
            get { return Math.Max(0, Math.Min(RowCount, (int)(ActualHeight / Math.Max(1, View.RowHeight > 0 ? View.RowHeight : View.MinRowHeight)))); }
        }

        internal override void OnBeginningEdit(System.Windows.Controls.DataGridBeginningEditEventArgs e)
        {
            IHashObject row = GetRowData(e.Row.GetIndex());
            if (addType != 0 && (row == null || row.Count == 0))
            {
                e.Cancel = true;
                return;
            }
            base.OnBeginningEdit(e);
        }

        #region Layers

        public event EventHandler<XWGridLayerChangingEventArgs> LayerChanging;

        public event EventHandler<XWGridLayerChangeEventArgs> LayerChange;

        /// <summary>
        /// A row without children was double clicked.
        /// </summary>
        public event EventHandler NonNextLayerDoubleClick;

        /// <summary>
        /// A double click on a row with children opens their layer; on any other row it raises
        /// NonNextLayerDoubleClick.
        /// </summary>
        protected override void DoRowDoubleClick()
        {
            base.DoRowDoubleClick();
            IHashObject row = SelectedRowData;
            if (row == null) return;
            if (row.GetValue<int>(SonNumField, 0) > 0 && HasPager) NextLayer();
            else
            {
                EventHandler handler = NonNextLayerDoubleClick;
                if (handler != null) handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Shows the layer of the children of the row that holds the focus.
        /// </summary>
        public void NextLayer()
        {
            IHashObject row = SelectedRowData;
            if (row == null || row.GetValue<int>(SonNumField, 0) <= 0) return;
            string parentId = row.GetValue<string>(TypeIdField);
            if (!OnLayerChanging(true, row, parentId)) return;
            if (layers.Count == 0) rootParentId = Pager.QueryParams == null ? null : Pager.QueryParams.GetValue(ParentIdParam);
            layers.Push(parentId);
            ShowLayer(parentId, row, true);
        }

        /// <summary>
        /// Back to the layer above.
        /// </summary>
        public void PrevLayer()
        {
            if (layers.Count == 0) return;
            string parentId = layers.Count > 1 ? new List<string>(layers)[1] : Convert.ToString(rootParentId);
            if (!OnLayerChanging(false, SelectedRowData, parentId)) return;
            layers.Pop();
            ShowLayer(layers.Count == 0 ? rootParentId : parentId, SelectedRowData, false);
        }

        /// <summary>
        /// Back to the top layer.
        /// </summary>
        public void ClearLayer()
        {
            if (layers.Count == 0) return;
            if (!OnLayerChanging(false, SelectedRowData, Convert.ToString(rootParentId))) return;
            layers.Clear();
            ShowLayer(rootParentId, SelectedRowData, false);
        }

        bool OnLayerChanging(bool isNext, IHashObject row, string parentId)
        {
            XWGridLayerChangingEventArgs e = new XWGridLayerChangingEventArgs(isNext, row, parentId);
            EventHandler<XWGridLayerChangingEventArgs> handler = LayerChanging;
            if (handler != null) handler(this, e);
            return !e.Cancel;
        }

        void ShowLayer(object parentId, IHashObject row, bool isNext)
        {
            IHashObject query = Pager.QueryParams == null ? new HashObject() : Pager.QueryParams.Clone();
            query[ParentIdParam] = parentId;
            Pager.Refresh(query, delegate
            {
                EventHandler<XWGridLayerChangeEventArgs> handler = LayerChange;
                if (handler != null) handler(this, new XWGridLayerChangeEventArgs(isNext, row, Convert.ToString(parentId)));
            });
        }

        #endregion

        #region Popup menu

        /// <summary>
        /// The grid's popup menu is being built: handlers may add their items first.
        /// </summary>
        public event EventHandler<XWGridPopopMenuEventArgs> PopopMenuLoading;

        /// <summary>
        /// The popup menu is built and about to show.
        /// </summary>
        public event EventHandler<XWGridPopopMenuEventArgs> PopopMenuLoaded;

        protected override void OnMouseRightButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseRightButtonUp(e);
            PopupMenu menu = new PopupMenu();
            XWGridPopopMenuEventArgs args = new XWGridPopopMenuEventArgs(menu, this);
            EventHandler<XWGridPopopMenuEventArgs> loading = PopopMenuLoading;
            if (loading != null) loading(this, args);
            AddFilterItems(menu);
            if (AllowExport)
            {
                MenuItem export = new MenuItem { Text = "导出到 Excel" };
                export.Click += delegate { ExportXls(); };
                menu.Items.Add(export);
            }
            EventHandler<XWGridPopopMenuEventArgs> loaded = PopopMenuLoaded;
            if (loaded != null) loaded(this, args);
            menu.PopupAt(e.GetPosition(null));
            e.Handled = true;
        }

        #endregion

        #region Filters

        /// <summary>
        /// The conditions the user filtered the rows by through the popup menu (右键过滤), as
        /// text: "field = 'value'" for a cell's value, "field like 'value'" for a text the field
        /// contains; empty when the rows are not filtered.
        /// </summary>
        public List<string> Filters
        {
            get
            {
                List<string> filters = new List<string>();
                if (!HasPager) return filters;
                foreach (IHashObject item in Pager.FilterItems)
                {
                    bool like = item.GetValue<Galbenia.Web.Script.DataFilterType>("type") == Galbenia.Web.Script.DataFilterType.Like;
                    filters.Add(string.Format(like ? "{0} like '{1}'" : "{0} = '{1}'", item.GetValue<string>("dataField"), item.GetValue<string>("value")));
                }
                return filters;
            }
        }

        /// <summary>
        /// The popup menu's filter items, for the focused cell's column where the grid and the
        /// column allow filtering the rows of the page service's data source.
        /// </summary>
        void AddFilterItems(PopupMenu menu)
        {
            Column column = FocusedColumn;
            if (!AllowFilter || !HasPager || column == null || !column.AllowFilter || string.IsNullOrEmpty(column.DataField)) return;
            IHashObject row = SelectedRowData;
            if (row != null)
            {
                MenuItem equal = new MenuItem { Text = "按当前值过滤" };
                equal.Click += delegate { AddFilter(column.DataField, Galbenia.Web.Script.DataFilterType.Equals, Convert.ToString(row.GetValue(column.DataField))); };
                menu.Items.Add(equal);
            }
            MenuItem like = new MenuItem { Text = "按包含的文字过滤..." };
            like.Click += delegate
            {
                Galbenia.Windows.Common.MessageBox.Prompt(string.Format("{0}包含的文字：", column.Caption), string.Empty, delegate(string text)
                {
                    if (!string.IsNullOrEmpty(text)) AddFilter(column.DataField, Galbenia.Web.Script.DataFilterType.Like, text);
                });
            };
            menu.Items.Add(like);
            if (Pager.FilterItems.Count > 0)
            {
                MenuItem clear = new MenuItem { Text = "取消过滤" };
                clear.Click += delegate
                {
                    Pager.FilterItems.Clear();
                    Pager.Filter();
                };
                menu.Items.Add(clear);
            }
        }

        GridFilterPanel filterPanel;

        /// <summary>
        /// Whether the grid's view shows a panel of the filters the user set; pages that remove a
        /// column then take its filters off through FilterPanel.
        /// </summary>
        public bool UseFilterPanel { get; set; }

        /// <summary>
        /// The filters the user set on the grid's columns.
        /// </summary>
        public GridFilterPanel FilterPanel
        {
            get { return filterPanel ?? (filterPanel = new GridFilterPanel(this)); }
        }

        void AddFilter(string dataField, Galbenia.Web.Script.DataFilterType type, string value)
        {
            IHashObject item = new HashObject();
            item["dataField"] = dataField;
            item["type"] = type;
            item["value"] = value;
            Pager.FilterItems.Add(item);
            Pager.Filter();
        }

        #endregion

        /// <summary>
        /// Gives the columns the captions the user set for them (the grid's saved layout, and the
        /// renamed caption of a column's field).
        /// </summary>
        public void GetSelfCaptiuon(object sender, EventArgs e)
        {
            ApplyConfig();
            foreach (Column column in Columns)
            {
                if (column.FieldsList == FieldsList.flnull) continue;
                string caption = FieldHelp.AFieldsArray[column.FieldsList].DisplayCaption;
                if (!string.IsNullOrEmpty(caption)) column.Caption = caption;
            }
        }

        /// <summary>
        /// Saves the visible columns of the rows as a tab separated sheet that Excel opens.
        /// </summary>
        public void ExportXls()
        {
            if (!AllowExport) return;
            Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog { Filter = "Excel (*.xls)|*.xls", DefaultExt = ".xls" };
            if (dialog.ShowDialog() != true) return;
            StringBuilder text = new StringBuilder();
            List<Column> visible = new List<Column>();
            foreach (Column column in Columns)
            {
                if (column.IsVisible && !string.IsNullOrEmpty(column.DataField)) visible.Add(column);
            }
            text.AppendLine(string.Join("\t", visible.ConvertAll(c => c.Caption).ToArray()));
            foreach (IHashObject row in SaveData())
            {
                text.AppendLine(string.Join("\t", visible.ConvertAll(c => c.GetCellText(row)).ToArray()));
            }
            using (StreamWriter writer = new StreamWriter(dialog.OpenFile(), Encoding.Unicode)) writer.Write(text.ToString());
        }

        /// <summary>
        /// Adds the user's columns (a business column's definition each) after the grid's.
        /// </summary>
        public void AppendColumnByUser(IEnumerable<Column> columns)
        {
            foreach (Column column in columns) Columns.Add(column);
            if (setBusinessColumn != null) setBusinessColumn(this, 1);
            NotifyColumnReordered();
        }

        /// <summary>
        /// Puts a column after another (at the end when after is not the grid's).
        /// </summary>
        public void AddColumnAfter(Column column, Column after)
        {
            int index = after == null ? -1 : Columns.IndexOf(after);
            if (index < 0) Columns.Add(column);
            else Columns.Insert(index + 1, column);
        }
    }

    /// <summary>
    /// The popup menu of a grid, as it is built.
    /// </summary>
    public class XWGridPopopMenuEventArgs : EventArgs
    {
        public XWGridPopopMenuEventArgs(PopupMenu popupMenu, XWGrid targetGrid)
        {
            PopupMenu = popupMenu;
            TargetGrid = targetGrid;
        }

        public PopupMenu PopupMenu { get; private set; }

        public XWGrid TargetGrid { get; private set; }
    }

    /// <summary>
    /// The grid is about to show another layer; Cancel keeps the layer.
    /// </summary>
    public class XWGridLayerChangingEventArgs : CancelEventArgs
    {
        public XWGridLayerChangingEventArgs(bool isNext, IHashObject rowData, string parentId)
        {
            IsNext = isNext;
            RowData = rowData;
            ParentId = parentId;
        }

        public bool IsNext { get; private set; }

        public IHashObject RowData { get; private set; }

        public string ParentId { get; private set; }
    }

    /// <summary>
    /// The grid shows another layer: that of ParentId's children.
    /// </summary>
    public class XWGridLayerChangeEventArgs : EventArgs
    {
        public XWGridLayerChangeEventArgs(bool isNext, IHashObject rowData, string parentId)
        {
            IsNext = isNext;
            RowData = rowData;
            ParentId = parentId;
        }

        public bool IsNext { get; private set; }

        public IHashObject RowData { get; private set; }

        public string ParentId { get; private set; }
    }

    /// <summary>
    /// The filters that the user set on the columns of a grid (its popup menu's filter items).
    /// </summary>
    public class GridFilterPanel
    {
        readonly XWGrid grid;

        internal GridFilterPanel(XWGrid grid)
        {
            this.grid = grid;
        }

        /// <summary>
        /// Takes off the filters on the field (a column that goes) and shows the rows again
        /// without them.
        /// </summary>
        public void DeleteFilters(string dataField)
        {
            if (!grid.HasPager) return;
            IList<IHashObject> items = grid.Pager.FilterItems;
            int count = items.Count;
            for (int i = items.Count - 1; i >= 0; i--)
            {
                if (string.Equals(items[i].GetValue<string>("dataField"), dataField, StringComparison.OrdinalIgnoreCase)) items.RemoveAt(i);
            }
            if (items.Count != count) grid.Pager.Filter();
        }
    }
}
